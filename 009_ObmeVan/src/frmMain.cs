using System;
using System.IO;
using System.Windows.Forms;

namespace ObmeVan
{
	/// <summary>
	/// The main window: reads the dongle on load (CheckOptions) and opens the program's forms from
	/// its menu: parameters, code editor, key manager, tool export/import.
	/// </summary>
	public partial class frmMain : System.Windows.Forms.Form
	{
		private bool OptionsReady;
		internal readonly MenuStrip MainMenu = new MenuStrip();

		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			mGlobals.Init();
			Application.Run(new frmMain());
		}

		public frmMain()
		{
			Text = "WoodFlash";
			Size = new System.Drawing.Size(640, 400);
			ToolStripMenuItem file = new ToolStripMenuItem("File");
			file.DropDownItems.Add("Setup", null, (s, e) => OpenSetup());
			file.DropDownItems.Add("Editor", null, (s, e) => OpenEditor());
			file.DropDownItems.Add("Tools export/import", null, (s, e) => ExcelTools());
			file.DropDownItems.Add("Key manager", null, (s, e) => OpenKeyManager());
			file.DropDownItems.Add("Exit", null, (s, e) => Close());
			MainMenu.Items.Add(file);
			Controls.Add(MainMenu);
			MainMenuStrip = MainMenu;
			Load += (s, e) => CheckOptions();
			FormClosed += (s, e) => My.MyProject.Application.OnShutdown();
		}

		internal void OpenSetup()
		{
			if (mGlobals.myfrmSetup == null)
				mGlobals.myfrmSetup = new frmSetup();
			mGlobals.myfrmSetup.ShowDialog(this);
		}

		internal void OpenEditor()
		{
			if (mGlobals.myfrmEditor == null)
				mGlobals.myfrmEditor = new frmEditor();
			mGlobals.myfrmEditor.ShowDialog(this);
			// Each opening starts from the form's first state: the choice of code and the options of
			// the password level are not carried over.
			mGlobals.myfrmEditor.Dispose();
		}

		internal void OpenKeyManager()
		{
			if (mGlobals.myInterfaceKey == null)
				mGlobals.myInterfaceKey = new clKeyManager();
			mGlobals.myInterfaceKey.OpenKeyManager();
		}

		/// <summary>
		/// Export writes the tool data base as a tab-separated sheet (tool, toolID) to
		/// SysFolder\Plain\Tools.txt; import reads it back into the tools' toolID. Progress shows in frmProgress.
		/// </summary>
		internal void ExcelTools()
		{
			int action = 0;
			using (frmExcelTools dialog = new frmExcelTools())
				dialog.GetUserAction(ref action);
			if (action == 0)
				return;
			string sheet = mGlobals.SysFolder + @"\Plain\Tools.txt";
			var tools = mGlobals.WoodTech.Tools.Tools;
			using (frmProgress progress = new frmProgress())
			{
				progress.Show(this);
				if (action == 1)
				{
					using (StreamWriter writer = new StreamWriter(sheet))
						for (int i = 0; i < tools.Count; i++)
						{
							writer.WriteLine(tools[i].Key + "\t" + tools[i]["toolID"].Value);
							progress.AddProgress((i + 1) * 100 / tools.Count);
						}
				}
				else if (File.Exists(sheet))
				{
					string[] lines = File.ReadAllLines(sheet);
					for (int i = 0; i < lines.Length; i++)
					{
						string[] cells = lines[i].Split('\t');
						var tool = mGlobals.WoodTech.Tools.GetTool(cells[0]);
						if (tool != null && cells.Length > 1)
							tool["toolID"] = new RalneVo.Tecno.v2.ToolField("toolID", Convert.ToDouble(cells[1], System.Globalization.CultureInfo.InvariantCulture));
						progress.AddProgress((i + 1) * 100 / lines.Length);
					}
					mGlobals.WoodDbToolHash = mGlobals.WoodTech.Tools.ToHashtable();
				}
				progress.Close();
			}
		}
	}
}
