/*
 * Dialog that edits the board's external tool list. It fills a list box with tools built from the
 * settings, and each detail control's change handler writes straight into the selected list item.
 * Ok passes the list box back to the settings and rebuilds the tools, while Cancel and closing
 * clear the list without saving. Menu text can come from a language file in the WSC directory. A
 * tool's idInLangFile points to a message in that file, or holds -1 when the text was typed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using RalneVo.CncBoard.v2;
using RalneVo.ClassLibraries;

namespace RalneVo.WSC.v2
{
	/// <summary>
	/// Summary description for Tools.
	/// </summary>
	public class Tools : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// Appended to the WSC directory path, hence the leading backslash.
		/// </summary>
		private const string EC_FILE = "\\ExeCustom.xmlng";
		/// <summary>
		/// Must match the number of entries in the template array in CreateEmptyFile, because a
		/// sized array initializer with a different count does not compile.
		/// </summary>
		private const int EMPTY_FILE_LINES = 13;
		/// <summary>
		/// idInLangFile value meaning the tool uses its own text rather than a language-file
		/// message.
		/// </summary>
		private const int NULL_ID = -1;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button add;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox askForArgs;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button delete;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Button moveUp;
		private System.Windows.Forms.Button moveDown;
		private System.Windows.Forms.ListBox toolList;
		private System.Windows.Forms.TextBox command;
		private System.Windows.Forms.TextBox text;
		private System.Windows.Forms.TextBox args;
		private System.Windows.Forms.RadioButton user_rb;
		private System.Windows.Forms.RadioButton service_rb;
		private System.Windows.Forms.RadioButton manufacturer_rb;
		private System.Windows.Forms.OpenFileDialog chooseCommandDlg;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnChangeIcon;
		private System.Windows.Forms.PictureBox toolImage;
		private System.Windows.Forms.TextBox toolTip;
		private System.Windows.Forms.Label label5;
		private RalneVo.ClassLibraries.PrinefenLanguage _ecLang = new PrinefenLanguage();
		/// <summary>
		/// Set before the selection handler fills the text box, so the TextChanged that follows
		/// keeps the tool's language-file id instead of resetting it; text_TextChanged consumes it.
		/// </summary>
		private bool _getMsgFromFile = false;
		private CncBoard _cnc = null;

		private ChooseMsg chMsg;
		private DevComponents.DotNetBar.ButtonX btnChMsg;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Tools(CncBoard cnc)
		{
			//
			// Required for Windows Form Designer support
			//
			_cnc = cnc;
			InitializeComponent();
			
			chooseCommandDlg.InitialDirectory = PrinefenIni.GetDirExe();
			InitializeChooseMessageForm();
		}
	
		#region initialize
		/// <summary>
		/// Makes sure the language file exists, loads it, and gives the message chooser the same
		/// file and reader. The choose button stays off until a tool is selected.
		/// </summary>
		private void InitializeChooseMessageForm()
		{
			string ecLangFile = PrinefenIni.GetDirWsc() + Tools.EC_FILE;

			if(!File.Exists(ecLangFile))
			{
				CreateEmptyFile(ecLangFile);	// create ExeCustom.xmlng file
			}
			
			// Runs after the file is created, so the first run also has a file to open.
			_ecLang.OpenRead(ecLangFile);

            this.chMsg = new ChooseMsg();
			this.chMsg.Init(ecLangFile, _ecLang);
			this.chMsg.langEdit.ModifyAll = false;
			
			btnChMsg.Enabled = false;
		}
		
		/// <summary>
		/// Writes a minimal language file: a root element holding five empty language sections, one
		/// array entry per line.
		/// </summary>
		private void CreateEmptyFile(string ecLangFile)
		{
			string[] empty = new string[EMPTY_FILE_LINES] {"<?xml version=\"1.0\" encoding=\"UTF-8\"?>",
															"<tpalanguage>",
														  	"<language longName=\"Italian\" ISOName=\"ITA\" code=\"0x10\">", 
														   	"</language>",
														   	"<language longName=\"English (United Kingdom)\" ISOName=\"ENG\" code=\"0x09\">",     
														   	"</language>",     
														   	"<language longName=\"French\" ISOName=\"FRA\" code=\"0x0C\">",                                
														   	"</language>",                                
														   	"<language longName=\"German\" ISOName=\"DEU\" code=\"0x07\">",                                
														   	"</language>",                                
														   	"<language longName=\"Spanish\" ISOName=\"ESP\" code=\"0x0A\">",                                
														   	"</language>",           
															"</tpalanguage>"};
			File.WriteAllLines(ecLangFile, empty);
		}
		#endregion

		/// <summary>
		/// The list holds new Tool objects built from each settings entry, and edits go to these
		/// until Ok hands them back.
		/// </summary>
		private void Tools_Load(object sender, System.EventArgs e)
		{
			foreach (RalneVo.WscSettings.v2.Tool t in _cnc.CncBoardSettings.ToolsList)
				toolList.Items.Add(new RalneVo.WscSettings.v2.Tool(t));
		}

		/// <summary>
		/// Loads the selected tool into the detail controls and enables them, or disables and
		/// blanks them when nothing is selected. Setting the controls fires their change handlers,
		/// which write the same values back into the tool.
		/// </summary>
		private void toolList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (toolList.SelectedItem != null)
			{
				_getMsgFromFile = true;
				RalneVo.WscSettings.v2.Tool temp = (RalneVo.WscSettings.v2.Tool)toolList.SelectedItem;
				command.Text = temp.command;
				args.Text = temp.args;
				// Example: idInLangFile 5 shows message 5 from the language file, and -1 shows the
				// stored text.
				text.Text = temp.idInLangFile != NULL_ID ? _ecLang.GetMessage(temp.idInLangFile) : temp.text;
				toolTip.Text = temp.toolTipText;
				// An icon whose file is missing from the WSC directory is dropped from the tool,
				// and the tooltip box is disabled.
				if (temp.iconName != "" && File.Exists(PrinefenIni.GetDirWsc()+"\\"+temp.iconName))
				{
					Image oldImage = toolImage.Image;
					toolImage.Image = Image.FromFile(PrinefenIni.GetDirWsc()+"\\"+temp.iconName);
					// The previous image is disposed only after the picture box stops showing it.
					if (oldImage != null) oldImage.Dispose();
					toolTip.Enabled = true;
				}
				else
				{
					toolImage.Image = null;
					temp.iconName = "";
					toolTip.Enabled = false;
				}
				btnChangeIcon.Enabled = true;
				askForArgs.Checked = temp.ask4args;
				// Level 0 is User, 1 is Service, and 2 is Manufacturer. Any other value leaves the
				// buttons as they were.
				switch (temp.level)
				{
					case 0 : 
						user_rb.Checked = true; 
						service_rb.Checked = false; 
						manufacturer_rb.Checked = false; 
						break;
					case 1:
						user_rb.Checked = false; 
						service_rb.Checked = true; 
						manufacturer_rb.Checked = false; 
						break;
					case 2:
						user_rb.Checked = false; 
						service_rb.Checked = false; 
						manufacturer_rb.Checked = true; 
						break;
				}
				// Example: with three items, index 0 enables only Move Down and index 2 enables
				// only Move Up.
				if (toolList.SelectedIndex > 0)
					moveUp.Enabled=true;
				else
					moveUp.Enabled = false;
				if (toolList.SelectedIndex < toolList.Items.Count - 1)
					moveDown.Enabled = true;
				else
					moveDown.Enabled = false;
				groupBox1.Enabled = true;
				text.Enabled = true;
				btnChMsg.Enabled = true;
				args.Enabled = true;
				askForArgs.Enabled = true;
				delete.Enabled = true;
			}
			else
			{
				moveDown.Enabled = false;
				moveUp.Enabled = false;
				groupBox1.Enabled = false;
				text.Enabled = false;
				btnChMsg.Enabled = false;
				args.Enabled = false;
				toolTip.Enabled = false;
				askForArgs.Enabled = false;
				delete.Enabled = false;
				btnChangeIcon.Enabled = false;
				toolImage.Image = null;
			}
		}

		/// <summary>
		/// A typed change detaches the tool from the language file. The first change after a
		/// selection comes from loading, so it only clears the flag.
		/// </summary>
		private void text_TextChanged(object sender, System.EventArgs e)
		{
			((RalneVo.WscSettings.v2.Tool)toolList.SelectedItem).text = text.Text;
			if(!_getMsgFromFile) ((RalneVo.WscSettings.v2.Tool)toolList.SelectedItem).idInLangFile = NULL_ID;
			else _getMsgFromFile = false;
		}

		private void args_TextChanged(object sender, System.EventArgs e)
		{
			((RalneVo.WscSettings.v2.Tool)toolList.SelectedItem).args = args.Text;
		}

		private void toolTip_TextChanged(object sender, System.EventArgs e)
		{
			((RalneVo.WscSettings.v2.Tool)toolList.SelectedItem).toolTipText = toolTip.Text;
		}

		private void askForArgs_CheckedChanged(object sender, System.EventArgs e)
		{
			((RalneVo.WscSettings.v2.Tool)toolList.SelectedItem).ask4args = askForArgs.Checked;
		}

		/// <summary>
		/// CheckedChanged also fires on the button being unchecked, so only the newly checked
		/// button writes the level; the other two handlers do the same.
		/// </summary>
		private void user_rb_CheckedChanged(object sender, System.EventArgs e)
		{
			if (user_rb.Checked == true) 
				((RalneVo.WscSettings.v2.Tool)toolList.SelectedItem).level	=0;
		}
	
		private void service_rb_CheckedChanged(object sender, System.EventArgs e)
		{
			if (service_rb.Checked == true)
				((RalneVo.WscSettings.v2.Tool)toolList.SelectedItem).level=1;
		}

		private void manufacturer_rb_CheckedChanged(object sender, System.EventArgs e)
		{
			if (manufacturer_rb.Checked == true) 
				((RalneVo.WscSettings.v2.Tool)toolList.SelectedItem).level=2;
		}
		/// <summary>
		/// Keys are renumbered so each tool's key equals its list position. Add and both move
		/// handlers keep the same rule.
		/// </summary>
		private void delete_Click(object sender, System.EventArgs e)
		{
			if (toolList.SelectedItem != null)
				toolList.Items.Remove(toolList.SelectedItem);
			for (int i=0; i<toolList.Items.Count; ++i)
				((RalneVo.WscSettings.v2.Tool)toolList.Items[i]).key = i.ToString();
		}
		/// <summary>
		/// Clearing the list discards every edit, and the settings are left untouched.
		/// </summary>
		private void cancel_Click(object sender, System.EventArgs e)
		{
			toolList.Items.Clear();
			this.Close();
		}

		/// <summary>
		/// The settings are read from the list box before it is cleared; clearing first would save
		/// an empty list. UpdateTools then applies the new list.
		/// </summary>
		private void ok_Click(object sender, System.EventArgs e)
		{

			_cnc.CncBoardSettings.UpdateToolsList(toolList);
			toolList.Items.Clear();
			_cnc.UpdateTools();
			this.Close();
		}

		private void add_Click(object sender, System.EventArgs e)
		{
			if (chooseCommandDlg.ShowDialog(this)==DialogResult.OK && chooseCommandDlg.FileName !="")
			{
				RalneVo.WscSettings.v2.Tool tool = new RalneVo.WscSettings.v2.Tool();
				tool.command= chooseCommandDlg.FileName;
				tool.text = Path.GetFileNameWithoutExtension(chooseCommandDlg.FileName);
				// The count before adding becomes the new item's index. With 3 items the key is
				// "3".
				tool.key =  toolList.Items.Count.ToString();
				toolList.Items.Add(tool);
				// Selecting the tool fires the selection handler, which fills and enables the
				// detail controls.
				toolList.SelectedItem = tool;
			}
		}

		/// <summary>
		/// Move Up is enabled only when the index is above 0, so index-1 is valid. Example: moving
		/// C in [A,B,C] removes it to give [A,B], then inserts it at 1 to give [A,C,B].
		/// </summary>
		private void moveUp_Click(object sender, System.EventArgs e)
		{
			object item = toolList.SelectedItem;
			int index = toolList.SelectedIndex;
			toolList.Items.Remove(item);
			toolList.Items.Insert(index-1, item);
			toolList.SelectedIndex = index-1;
			for (int i=0; i<toolList.Items.Count; ++i)
				((RalneVo.WscSettings.v2.Tool)toolList.Items[i]).key = i.ToString();
		}

		/// <summary>
		/// The item is removed first, so inserting at index+1 places it after its old follower.
		/// Example: A at 0 in [A,B,C] becomes [B,C], then [B,A,C].
		/// </summary>
		private void moveDown_Click(object sender, System.EventArgs e)
		{
			object item = toolList.SelectedItem;
			int index = toolList.SelectedIndex;
			toolList.Items.Remove(item);
			toolList.Items.Insert(index+1, item);
			toolList.SelectedIndex = index+1;
			for (int i=0; i<toolList.Items.Count; ++i)
				((RalneVo.WscSettings.v2.Tool)toolList.Items[i]).key = i.ToString();
		
		}

		/// <summary>
		/// Runs on every close, including after Ok and Cancel, and leaves the dialog in the
		/// no-selection state with an empty list.
		/// </summary>
		private void Tools_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			moveDown.Enabled = false;
			moveUp.Enabled = false;
			groupBox1.Enabled = false;
			text.Enabled = false;
			btnChMsg.Enabled = false;
			args.Enabled = false;
			toolTip.Enabled = false;
			askForArgs.Enabled = false;
			delete.Enabled = false;
			btnChangeIcon.Enabled = false;
			toolImage.Image = null;
			toolList.Items.Clear();
		}

		/// <summary>
		/// The chosen icon file is loaded from the WSC directory and its name is stored on the
		/// selected tool. A cancelled dialog or an empty name changes nothing.
		/// </summary>
		private void btnChangeIcon_Click(object sender, System.EventArgs e)
		{
			using (ToolbarIcons ti = new ToolbarIcons(_cnc))
			{
				if (ti.ShowDialog() == DialogResult.OK && ti.IconName!="")
				{
					Image oldImage = toolImage.Image;
					toolImage.Image = Image.FromFile(PrinefenIni.GetDirWsc() + "\\" + ti.IconName);
					if (oldImage != null) oldImage.Dispose();
					((RalneVo.WscSettings.v2.Tool)toolList.SelectedItem).iconName = ti.IconName;
					this.toolTip.Enabled = true;
				}
			}
		}

		private void btnChMsg_Click(object sender, System.EventArgs e)
		{
			if(chMsg.ShowDialog().Equals(DialogResult.OK))
			{
				// Setting text.Text fires text_TextChanged, which can reset the id to -1. The next
				// line therefore stores the chosen id afterwards so it survives.
				text.Text = ((RalneVo.WscSettings.v2.Tool)toolList.SelectedItem).text = chMsg.Message;                
				((RalneVo.WscSettings.v2.Tool)toolList.SelectedItem).idInLangFile = chMsg.MessageID;
            } 
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true. The base class is
			// called in both cases.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.add = new System.Windows.Forms.Button();
			this.ok = new System.Windows.Forms.Button();
			this.delete = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.moveUp = new System.Windows.Forms.Button();
			this.moveDown = new System.Windows.Forms.Button();
			this.toolList = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.askForArgs = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.manufacturer_rb = new System.Windows.Forms.RadioButton();
			this.service_rb = new System.Windows.Forms.RadioButton();
			this.user_rb = new System.Windows.Forms.RadioButton();
			this.command = new System.Windows.Forms.TextBox();
			this.text = new System.Windows.Forms.TextBox();
			this.args = new System.Windows.Forms.TextBox();
			this.chooseCommandDlg = new System.Windows.Forms.OpenFileDialog();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.toolTip = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.btnChangeIcon = new System.Windows.Forms.Button();
			this.toolImage = new System.Windows.Forms.PictureBox();
			this.btnChMsg = new DevComponents.DotNetBar.ButtonX();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolImage)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Menu Structure";
			// 
			// add
			// 
			this.add.Location = new System.Drawing.Point(210, 12);
			this.add.Name = "add";
			this.add.Size = new System.Drawing.Size(75, 23);
			this.add.TabIndex = 2;
			this.add.Text = "Add...";
			this.add.Click += new System.EventHandler(this.add_Click);
			// 
			// ok
			// 
			this.ok.Location = new System.Drawing.Point(290, 12);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 6;
			this.ok.Text = "Ok";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// delete
			// 
			this.delete.Enabled = false;
			this.delete.Location = new System.Drawing.Point(210, 44);
			this.delete.Name = "delete";
			this.delete.Size = new System.Drawing.Size(75, 23);
			this.delete.TabIndex = 3;
			this.delete.Text = "Delete";
			this.delete.Click += new System.EventHandler(this.delete_Click);
			// 
			// cancel
			// 
			this.cancel.Location = new System.Drawing.Point(290, 44);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 7;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// moveUp
			// 
			this.moveUp.Enabled = false;
			this.moveUp.Location = new System.Drawing.Point(210, 84);
			this.moveUp.Name = "moveUp";
			this.moveUp.Size = new System.Drawing.Size(75, 23);
			this.moveUp.TabIndex = 4;
			this.moveUp.Text = "Move Up";
			this.moveUp.Click += new System.EventHandler(this.moveUp_Click);
			// 
			// moveDown
			// 
			this.moveDown.Enabled = false;
			this.moveDown.Location = new System.Drawing.Point(210, 116);
			this.moveDown.Name = "moveDown";
			this.moveDown.Size = new System.Drawing.Size(75, 23);
			this.moveDown.TabIndex = 5;
			this.moveDown.Text = "Move Down";
			this.moveDown.Click += new System.EventHandler(this.moveDown_Click);
			// 
			// toolList
			// 
			this.toolList.Location = new System.Drawing.Point(8, 32);
			this.toolList.Name = "toolList";
			this.toolList.Size = new System.Drawing.Size(184, 108);
			this.toolList.TabIndex = 1;
			this.toolList.SelectedIndexChanged += new System.EventHandler(this.toolList_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 155);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Command:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 179);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(76, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "Text in Menu";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 203);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 12;
			this.label4.Text = "Arguments";
			// 
			// askForArgs
			// 
			this.askForArgs.Enabled = false;
			this.askForArgs.Location = new System.Drawing.Point(8, 224);
			this.askForArgs.Name = "askForArgs";
			this.askForArgs.Size = new System.Drawing.Size(144, 24);
			this.askForArgs.TabIndex = 14;
			this.askForArgs.Text = "Ask for Arguments";
			this.askForArgs.CheckedChanged += new System.EventHandler(this.askForArgs_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.manufacturer_rb);
			this.groupBox1.Controls.Add(this.service_rb);
			this.groupBox1.Controls.Add(this.user_rb);
			this.groupBox1.Enabled = false;
			this.groupBox1.Location = new System.Drawing.Point(8, 256);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 40);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Enable Level";
			// 
			// manufacturer_rb
			// 
			this.manufacturer_rb.Location = new System.Drawing.Point(224, 16);
			this.manufacturer_rb.Name = "manufacturer_rb";
			this.manufacturer_rb.Size = new System.Drawing.Size(104, 16);
			this.manufacturer_rb.TabIndex = 2;
			this.manufacturer_rb.Text = "Manufacturer";
			this.manufacturer_rb.CheckedChanged += new System.EventHandler(this.manufacturer_rb_CheckedChanged);
			// 
			// service_rb
			// 
			this.service_rb.Location = new System.Drawing.Point(112, 16);
			this.service_rb.Name = "service_rb";
			this.service_rb.Size = new System.Drawing.Size(104, 16);
			this.service_rb.TabIndex = 1;
			this.service_rb.Text = "Service";
			this.service_rb.CheckedChanged += new System.EventHandler(this.service_rb_CheckedChanged);
			// 
			// user_rb
			// 
			this.user_rb.Location = new System.Drawing.Point(8, 16);
			this.user_rb.Name = "user_rb";
			this.user_rb.Size = new System.Drawing.Size(104, 16);
			this.user_rb.TabIndex = 0;
			this.user_rb.Text = "User";
			this.user_rb.CheckedChanged += new System.EventHandler(this.user_rb_CheckedChanged);
			// 
			// command
			// 
			this.command.Enabled = false;
			this.command.Location = new System.Drawing.Point(120, 152);
			this.command.Name = "command";
			this.command.Size = new System.Drawing.Size(216, 20);
			this.command.TabIndex = 9;
			this.command.Text = "";
			// 
			// text
			// 
			this.text.Enabled = false;
			this.text.Location = new System.Drawing.Point(120, 176);
			this.text.Name = "text";
			this.text.Size = new System.Drawing.Size(216, 20);
			this.text.TabIndex = 11;
			this.text.Text = "";
			this.text.TextChanged += new System.EventHandler(this.text_TextChanged);
			// 
			// args
			// 
			this.args.Enabled = false;
			this.args.Location = new System.Drawing.Point(120, 200);
			this.args.Name = "args";
			this.args.Size = new System.Drawing.Size(216, 20);
			this.args.TabIndex = 13;
			this.args.Text = "";
			this.args.TextChanged += new System.EventHandler(this.args_TextChanged);
			// 
			// chooseCommandDlg
			// 
			this.chooseCommandDlg.Filter = "Executable (*.exe)|*.exe|Command (*.com)|*.com|Information (*.pif)|*.pif|Batch fi" +
				"les (*.bat)|*.bat|All files (*.*)|*.*";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.toolTip);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.btnChangeIcon);
			this.groupBox2.Controls.Add(this.toolImage);
			this.groupBox2.Location = new System.Drawing.Point(8, 304);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(344, 72);
			this.groupBox2.TabIndex = 16;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Toolbar Icon";
			// 
			// toolTip
			// 
			this.toolTip.Enabled = false;
			this.toolTip.Location = new System.Drawing.Point(104, 48);
			this.toolTip.Name = "toolTip";
			this.toolTip.Size = new System.Drawing.Size(232, 20);
			this.toolTip.TabIndex = 2;
			this.toolTip.Text = "";
			this.toolTip.TextChanged += new System.EventHandler(this.toolTip_TextChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(48, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(58, 16);
			this.label5.TabIndex = 1;
			this.label5.Text = "ToolTip:";
			// 
			// btnChangeIcon
			// 
			this.btnChangeIcon.Enabled = false;
			this.btnChangeIcon.Location = new System.Drawing.Point(51, 18);
			this.btnChangeIcon.Name = "btnChangeIcon";
			this.btnChangeIcon.Size = new System.Drawing.Size(96, 24);
			this.btnChangeIcon.TabIndex = 0;
			this.btnChangeIcon.Text = "Change...";
			this.btnChangeIcon.Click += new System.EventHandler(this.btnChangeIcon_Click);
			// 
			// toolImage
			// 
			this.toolImage.Location = new System.Drawing.Point(6, 18);
			this.toolImage.Name = "toolImage";
			this.toolImage.Size = new System.Drawing.Size(40, 40);
			this.toolImage.TabIndex = 17;
			this.toolImage.TabStop = false;
			// 
			// btnChMsg
			// 
			this.btnChMsg.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnChMsg.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
			this.btnChMsg.Location = new System.Drawing.Point(342, 176);
			this.btnChMsg.Name = "btnChMsg";
			this.btnChMsg.Size = new System.Drawing.Size(20, 20);
			this.btnChMsg.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnChMsg.TabIndex = 17;
			this.btnChMsg.Text = "...";
			this.btnChMsg.Enabled = false;
			this.btnChMsg.Click += new System.EventHandler(this.btnChMsg_Click);
			// 
			// Tools
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(371, 391);
			this.Controls.Add(this.btnChMsg);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.args);
			this.Controls.Add(this.text);
			this.Controls.Add(this.command);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.askForArgs);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.toolList);
			this.Controls.Add(this.moveDown);
			this.Controls.Add(this.moveUp);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.delete);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.add);
			this.Controls.Add(this.label1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Tools";
			this.Text = "Tools";
			this.Load += new System.EventHandler(this.Tools_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Tools_Closing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolImage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion	
	}
}
