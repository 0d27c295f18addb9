/*
 * Edits a three-level hierarchy of groups, subgroups and instances held in hgroups, showing it in
 * treeMaster and the selected instance's parameters in plMaster. RebuildTree mirrors the enabled
 * parts of hgroups into tree nodes whose names are the group ID, the subgroup ID and the instance
 * ID as text. Every handler later finds model objects again through those node names. Selecting a
 * node runs LaunchCommandChangeNodeOnTreeView, which refills the property list and recomputes
 * which buttons are enabled from node level, lock state, view mode and the copied item. Edits are
 * written into hgroups through EditPlMasterInTreeView and set the dirty flag; saving raises
 * SaveCmd so the owner can persist the data.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using ISOCNC.Param;
using RalneVo.ClassLibraries;
using System.IO;

namespace ParameterEditor
{
	internal partial class ParameterEditorControl : UserControl
	{
		private readonly Color selectedTreeNodeColor = Color.LightSkyBlue;
		private int activeIndex = -1;
		private bool isLocked;
		private string strUriRoot;
		private string extraText;
		private int level;
		private string uri;
		
		/// <summary>
		/// Stores the help image path read later by ImageHelpMouseUp, and enables the help button
		/// only for a non-empty path while the control is unlocked.
		/// </summary>
		private string ImageHelp {
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				uri = value;
				if (uri != null && uri != String.Empty && !this.IsLocked)
					btnImageHelp.Enabled = true;
				else
					btnImageHelp.Enabled = false;
			}
		}
		
		/// <summary>
		/// The data model; handlers walk it, or index it by group name, subgroup name and instance
		/// ID taken from tree node names.
		/// </summary>
		GroupsList hgroups = new GroupsList();
		
		public GroupsList ParameterGroups {
			get { return hgroups; }
			set { hgroups = value; }
		}
		
		public bool IsLocked
		{
			get { return isLocked; }
			set
			{
				// Locking disables every command and the grid. Unlocking re-enables all of them
				// without regard to the selection; paste also needs a copied item.
				isLocked = value;
				plMaster.Enabled = !value;
				btnSetNC.Enabled = !value;
				btnUndoModify.Enabled = !value;
				btnOK.Enabled = !value;
				btnRefresh.Enabled = !value;
				btnUndoNC.Enabled = !value;
				btnUP.Enabled = !value;
				btnEdit.Enabled = !value;
				btnDropItem.Enabled = !value;
				btnImageHelp.Enabled = !value;
				btnUndo.Enabled = !value;
				btnNewItem.Enabled = !value;
				btnDown.Enabled = !value && copiedItem != null;
				btnRefresh.Enabled = !value;
			}
		}
		
		/// <summary>
		/// True means view mode: the grid is not editable, and values are changed one at a time
		/// through on-screen keyboards in EditValueMouseUp; false lets double click or the value
		/// button put the whole grid into editing.
		/// </summary>
		bool readOnly = true;
		
		public bool IsViewMode
		{
			get { return readOnly; }
			set
			{
				// The field is set before ApplyViewMode, which reads it.
				readOnly = value;
				ApplyViewMode();
			}
		}
		
		private TpaLanguage language = new TpaLanguage();
		
		public TpaLanguage Language
		{
			set { language = value; }
		}
		
		public string CustomImageRoot
		{
			set { strUriRoot = value; }
		}
		
		public string ExtraText
		{
			set { extraText = value; }
		}
		
		/// <summary>
		/// Maps property-list row IDs from 2 upward to parameter names; rows 0 and 1 are the
		/// instance ID and name and have no entry. It is rebuilt each time the list is filled.
		/// </summary>
		Hashtable itemMapping = new Hashtable();
		/// <summary>
		/// Row whose colours are reset on the next node change; -1 means no row.
		/// </summary>
		int itemIDMaster = -1;
		/// <summary>
		/// Dirty flag, set by each structural or value edit through SetModificationFileTool and
		/// cleared only after a save.
		/// </summary>
		bool changed;
		bool saveAllowed = true;
		/// <summary>
		/// Instance under edit; set when editing starts and cleared once the values have been
		/// written back.
		/// </summary>
		Instance editingInstance;
		/// <summary>
		/// A clone made by cut or copy, with its source group and subgroup names; paste is offered
		/// only in that same subgroup.
		/// </summary>
		Instance copiedItem;
		string copiedGroupName, copiedSubGroupName;
		ImgHelp imgHelpForm = new ImgHelp();
		
		public bool IsDirty
		{
			get { return changed; }
		}
		
		public int ActiveIndex
		{
			set { activeIndex = value; }
		}
		
		public bool IsSaveAllowed
		{
			get { return saveAllowed; }
			// The save button needs both unsaved changes and permission.
			set
			{
				saveAllowed = value;
				btnRefresh.Enabled = changed && saveAllowed;
			}
		}
		
		/// <summary>
		/// Raised on save; the control does not persist anything itself.
		/// </summary>
		internal event SaveHandler SaveCmd;
		internal delegate void SaveHandler();
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ParameterEditorControl(int aLevel, GroupsList agquiParam)
		{
			// Must run first because every following step touches designer-created controls.
			InitializeComponent();
			this.ParameterGroups = agquiParam;
			treeMaster.Nodes.Clear();
			// Tree icons are 32x32 with fuchsia as the transparent colour, keyed by file path;
			// this list has to exist before RebuildTree or LoadIconsInTreeView add images.
			treeMaster.ImageList = new ImageList();
			treeMaster.ImageList.ImageSize = new System.Drawing.Size(32, 32);
			treeMaster.ImageList.TransparentColor = System.Drawing.Color.Fuchsia;
			// Buttons stay off until a node is selected and ChangeButtonForProhibitting enables
			// the relevant ones.
			DisableAllButtons();
			plMaster.Editable = false;
			ApplyViewMode();
			level = aLevel;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DisableAllButtons()
		{
			btnNewItem.Enabled = false;
			btnDropItem.Enabled = false;
			btnEdit.Enabled = false;
			btnUP.Enabled = false;
			btnDown.Enabled = false;
			btnUndo.Enabled = false;
			btnUndoNC.Enabled = false;
			btnSetNC.Enabled = false;
			btnUndoModify.Enabled = false;
			btnOK.Enabled = false;
			btnRefresh.Enabled = false;
			btnImageHelp.Enabled = false;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Instance FindInstanceById(int aID)
		{
			// Searches every group and subgroup, enabled or not, and returns the first match or
			// null, so instance IDs are treated as unique across the whole collection.
			foreach (Group g in hgroups)
				foreach (SubGroup s in g.SubGroups)
					foreach (Instance i in s.Instances)
					if (i.ID == aID) return i;
			
			return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RebuildTree()
		{
			// BeginUpdate/EndUpdate keep the tree from repainting for each added node.
			treeMaster.BeginUpdate();
			treeMaster.Nodes.Clear();
			foreach (Group group in hgroups)
			{
				// A disabled group or subgroup is skipped with everything under it; instances
				// themselves have no enabled check.
				if (group.Enabled)
				{
					LoadIconsInTreeView(group.ImageFilePath);
					// A node with no detailed description gets an empty label.
					string name="";
					if (group.DetailedDescription!=null)
						name = language.GetMessage((int)group.DetailedDescription.MsgID);
					
					treeMaster.Nodes.Add(group.ID, name, group.ImageFilePath);
					
					// The new node is fetched back by its key to attach children, so group and
					// subgroup IDs act as lookup keys for the rest of the control.
					TreeNode groupNode = treeMaster.Nodes[group.ID];
					groupNode.SelectedImageKey = group.ImageFilePath;
					
					foreach (SubGroup subGroup in group.SubGroups)
					{
						if (subGroup.Enabled)
						{
							LoadIconsInTreeView(subGroup.ImagePathFile);
							name="";
							if (subGroup.DetailedDescription != null)
								name = language.GetMessage((int)subGroup.DetailedDescription.MsgID);
							
							groupNode.Nodes.Add(subGroup.ID, name, subGroup.ImagePathFile);
							
							TreeNode subGroupNode = groupNode.Nodes[subGroup.ID];
							subGroupNode.SelectedImageKey = subGroup.ImagePathFile;
							foreach (Instance instance in subGroup.Instances)
							{
								LoadIconsInTreeView(instance.ImagePathFile);
								string text = ((instance.Name == null) ? "" : instance.Name.ToString());
								subGroupNode.Nodes.Add(instance.ID.ToString(), text, instance.ImagePathFile);
								subGroupNode.Nodes[instance.ID.ToString()].SelectedImageKey = instance.ImagePathFile;
							}
							
						}
					}
				}
			}
			treeMaster.EndUpdate();
			// The property list is emptied as well, so callers that rebuild must reselect a node
			// and refill the list.
			plMaster.Clear();
			plMaster.Refresh();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearTree() 
		{
			treeMaster.Nodes.Clear();
		}

		/// <summary>
		/// Public form of the save button: raises SaveCmd, clears the dirty flag, then re-evaluates
		/// the current node, which turns the save button off when a node is selected and the
		/// control is unlocked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CommitSave()
		{
			if (SaveCmd != null) SaveCmd();
			this.changed = false;
			TreeAfterSelect2();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateAutoScroll(Size p)
		{
			// With the minimum size 768x310 and p = 700x400, the width check fails; the margin is
			// then 768-700 = 68 wide and 0 high, since 310-400 is negative, and scrolling is
			// switched on.
			if (p.Width >= MinimumSize.Width && p.Height >= MinimumSize.Height)
			{
				this.AutoScrollMargin = new System.Drawing.Size(0, 0);
				this.AutoScroll = false;
				return;
			}
			int marginWidth = (MinimumSize.Width - p.Width <= 0) ? 0 : MinimumSize.Width - p.Width;
			int marginHeight = (MinimumSize.Height - p.Height <= 0) ? 0 : MinimumSize.Height - p.Height;
			AutoScrollMargin = new System.Drawing.Size(marginWidth, marginHeight);
			AutoScroll = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void LoadValuesFromMatrix(RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyMatrix matrix)
		{
			// Only enabled groups and subgroups are loaded, matching what RebuildTree shows.
			foreach (Group group in hgroups)
			{
				if (group.Enabled)
				{
					foreach (SubGroup subGroup in group.SubGroups)
					{
						if (subGroup.Enabled)
						{
							foreach (Instance instance in subGroup.Instances)
							{
								foreach (ParametersList.Parameter parameter in instance.FreeParam)
								{
									// Free parameters read row ID-1 at their column: instance ID 3
									// with column 5 reads matrix[2,5].
									parameter.Value = matrix[(ushort)(instance.ID-1), (ushort)parameter.TargetGPLColumnIndex];
								}
								
								foreach (ParametersList.Category categoryGroup in instance.Categories)
								{
									foreach (ParametersList.Parameter parameter in categoryGroup.Parameters)
									{
										// Category parameters read row ID at column+1: instance ID
										// 3 with column 5 reads matrix[3,6].
										parameter.Value = matrix[(ushort)(instance.ID), (ushort)(parameter.TargetGPLColumnIndex+1)];
									}
								}
							}
						}
					}
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		bool VerifyIDController(int idEx)
		{
			// Returns true when no instance anywhere has the ID, meaning the ID is free to use.
			Instance outInst = FindInstanceById(idEx);
			if (outInst != null) return false;
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyViewMode()
		{
			// View mode only locks the grid; edit mode instead turns off previous/next, which
			// PlMasterDoubleClick and EditValueMouseUp turn back on when editing starts.
			if (readOnly)
			{
				plMaster.Editable = false;
				return;
			}
			btnUndoNC.Enabled = false;
			btnSetNC.Enabled = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LoadIconsInTreeView(string uri2)
		{
			// Each path is loaded once and missing files are skipped, so several nodes can share
			// one image by key.
			if ((treeMaster.ImageList.Images.ContainsKey(uri2) == false) && (File.Exists(uri2)))
			{
				System.Drawing.Image img;
				// Copying into a new Bitmap lets the loaded image be disposed at once, so the file
				// is not kept open by Image.FromFile.
				using (System.Drawing.Image src = System.Drawing.Image.FromFile(uri2))
					img = new System.Drawing.Bitmap(src);
				treeMaster.ImageList.Images.Add(uri2, img);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TreeAfterSelect2()
		{
			LaunchCommandChangeNodeOnTreeView(treeMaster.SelectedNode, true);
		}

		/// <summary>
		/// Passing false updates help image and buttons but keeps the property list as the caller
		/// last filled it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TreeAfterSelect2(bool setIconHelp)
		{
			LaunchCommandChangeNodeOnTreeView(treeMaster.SelectedNode, setIconHelp);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LaunchCommandChangeNodeOnTreeView(TreeNode aSelNode)
		{
			LaunchCommandChangeNodeOnTreeView(aSelNode, true);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LaunchCommandChangeNodeOnTreeView(TreeNode aSelNode, bool setIconHelp)
		{
			// Nothing to do when the tree has no selection, for example after its last node was
			// removed.
			if (aSelNode == null) return;
			// Restores the colours of the previously marked row before forgetting it.
			if (plMaster.GetItemByID(itemIDMaster) != null)
			{
				RalneVo.Controls.Property p = plMaster.GetItemByID(itemIDMaster);
				
				p.ResetBackColor(); p.ResetTextColor();
			}
			itemIDMaster = -1;
			switch (aSelNode.Level)
			{
				// Group and subgroup nodes have no parameters, so the list and help image are
				// cleared.
				case 0:
				case 1:
					plMaster.Clear();
					plMaster.Refresh();
					ImageHelp = null;
					break;
				case 2:
					// The node name holds the instance ID text written by RebuildTree, and the two
					// ancestor names give the group and subgroup keys.
					int instanceID = Convert.ToInt32(aSelNode.Name);
					string subGroupName = aSelNode.Parent.Name;
					string groupName  = aSelNode.Parent.Parent.Name;
					Instance instance = hgroups.GetInstance(groupName, subGroupName, instanceID);
					
					if (setIconHelp)
						ParameterListFromInstance(instance);
					
					object outs ;
					outs = instance.GetImageHelpPath();
					if (outs != null && File.Exists((String)outs))
						ImageHelp = (String)outs;
					else
						ImageHelp = null;
					break;
			}
			// While locked, button states are left as IsLocked set them.
			if (!IsLocked)
				ChangeButtonForProhibitting(aSelNode);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveItemINPlMasterAt()
		{
			SaveItemINPlMasterAt(0);
		}
		
		/// <summary>
		/// Refills the list from the selected node, which must be an instance node because two
		/// parent levels are read; p is the row selected in view mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveItemINPlMasterAt(int p)
		{
			TreeNode node = treeMaster.SelectedNode;
			int instanceID = Convert.ToInt32(node.Name);
			string subGroupName = node.Parent.Name;
			string groupName  = node.Parent.Parent.Name;
			Instance instance = hgroups.GetInstance(groupName, subGroupName, instanceID);
			EditInstanceInPlMasterAt(instance, p);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ParameterListFromInstance(Instance instance)
		{
			EditInstanceInPlMasterAt(instance, 0);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EditInstanceInPlMasterAt(Instance instance, int p)
		{
			// Rows are numbered in order: 0 ID, 1 name, then free parameters, then category
			// parameters. With two free parameters and one category of three, rows run 0..6, with
			// 2-3 free and 4-6 in the category; GoSettingValueCmd walks the same order.
			int i = 0;
			RalneVo.Controls.PropertyType type;
			RalneVo.Controls.PropertyEdit kindOfEditor = RalneVo.Controls.PropertyEdit.StandardTextEditor;
			
			plMaster.BeginUpdate();
			plMaster.Clear();
			
			itemMapping.Clear();
			plMaster.CreateProperty(i++, language.GetMessage(2002), RalneVo.Controls.PropertyType.PTInt, kindOfEditor).Value = instance.ID;
			plMaster.CreateProperty(i++, language.GetMessage(2003), RalneVo.Controls.PropertyType.PTString, kindOfEditor).Value = ((instance.Name == null) ? "" : instance.Name);
			
			foreach (ParametersList.Parameter param in instance.FreeParam)
			{
				type = GetParameterType(param);
				itemMapping.Add(i, param.Name);
				plMaster.CreateProperty(i++, language.GetMessage(param.MsgID), type, kindOfEditor).Value = param.Value;
			}
			
			foreach (ParametersList.Category categoryGroup in instance.Categories)
			{
				RalneVo.Controls.Category category = plMaster.CreateCategory(language.GetMessage(categoryGroup.MsgID));
				
				foreach (ParametersList.Parameter param in categoryGroup.Parameters)
				{
					type = GetParameterType(param);
					itemMapping.Add(i, param.Name);
					category.CreateProperty(i++, language.GetMessage(param.MsgID), type, kindOfEditor).Value = param.Value;
				}
			}
			// In view mode row p must exist in the list just built.
			if (readOnly) plMaster.GetItemByID(p).Selected = true;
			plMaster.Refresh();
			plMaster.EndUpdate();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static RalneVo.Controls.PropertyType GetParameterType(ParametersList.Parameter param)
		{
			// Int32 maps to an integer row and Double to a float row; any other type code is shown
			// as text, which decides the keyboard EditValueMouseUp opens.
			switch (param.ParamType)
			{
				case TypeCode.Int32: return RalneVo.Controls.PropertyType.PTInt;
				case TypeCode.Double: return RalneVo.Controls.PropertyType.PTFloat;
			}
			
			return RalneVo.Controls.PropertyType.PTString;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ChangeButtonForProhibitting(TreeNode n)
		{
			// Save is recomputed on every selection change, independent of node level.
			btnRefresh.Enabled = changed && saveAllowed;
			string parentName;
			string name;
			switch (n.Level)
			{
				// A subgroup node allows only new and, for the copied item's own subgroup, paste.
				case 1:
					parentName = n.Parent.Name;
					name = n.Name;
					btnNewItem.Enabled = true;
					if (copiedItem != null && copiedGroupName == parentName && copiedSubGroupName == name)
						btnDown.Enabled = true;
					else
						btnDown.Enabled = false;
					
					btnOK.Enabled = false;
					btnUndoNC.Enabled = false;
					btnDropItem.Enabled = false;
					btnEdit.Enabled = false;
					btnUP.Enabled = false;
					btnUndo.Enabled = false;
					btnUndoModify.Enabled = false;
					btnSetNC.Enabled = false;
					break;
				case 2:
					parentName = n.Parent.Parent.Name;
					name = n.Parent.Name;
					btnNewItem.Enabled = true;
					// At instance level paste is also offered only in the subgroup the item was copied from.
					if (copiedItem != null && copiedGroupName == parentName && copiedSubGroupName == name)
						btnDown.Enabled = true;
					else
						btnDown.Enabled = false;
					
					btnDropItem.Enabled = true;
					btnEdit.Enabled = true;
					btnUP.Enabled = true;
					btnUndo.Enabled = true;
					btnOK.Enabled = false;
					// In view mode the value button needs a selected row and previous/next move
					// the row selection; in edit mode previous/next keep their current state.
					if (readOnly)
					{
						if (plMaster.SelectedItem != null)
							btnUndoModify.Enabled = true;
						else
							btnUndoModify.Enabled = false;
						btnUndoNC.Enabled = true;
						btnSetNC.Enabled = true;
					}
					else
					{
						btnUndoModify.Enabled = true;
					}
					break;
				// Group nodes, and any other level, leave only the help and save buttons
				// untouched.
				default:
					btnNewItem.Enabled = false;
					btnDropItem.Enabled = false;
					btnEdit.Enabled = false;
					btnUP.Enabled = false;
					btnDown.Enabled = false;
					btnUndo.Enabled = false;
					btnUndoNC.Enabled = false;
					btnSetNC.Enabled = false;
					btnUndoModify.Enabled = false;
					btnOK.Enabled = false;
					break;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int calculateNewIDInstance()
		{
			// Returns the smallest positive ID not used anywhere: with IDs 1, 2 and 4 present,
			// probes 1 and 2 hit and 3 is returned. Each probe is a full scan of the model.
			int instanceID = 1;
			Instance instance = FindInstanceById(instanceID);
			
			while (instance != null)
			{
				instanceID++;
				instance = FindInstanceById(instanceID);
			}
			
			return instanceID;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetGroupAndSubGroupNames(out string aGroupName, out string aSubGroupName)
		{
			TreeNode node = treeMaster.SelectedNode;
			if (node == null)
			{
				// Both names are null when nothing is selected, which PlMasterDoubleClick checks
				// for.
				aSubGroupName = aGroupName = null;
				return;
			}
			// An instance node is lifted to its subgroup so the names are the same for either
			// level.
			if (node.Level == 2) node = node.Parent;
			aSubGroupName = node.Name;
			aGroupName = node.Parent.Name;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveInstance(string aGroupName, string aSubGroupName, int aID)
		{
			hgroups[aGroupName].SubGroups[aSubGroupName].RemoveInstance(aID);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddInstance(string groupName, string subGroupName, Instance inst)
		{
			hgroups[groupName].SubGroups[subGroupName].AddInstance(inst);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void SetModificationFileTool()
		{
			changed = true;
		}
		
		/// <summary>
		/// Applies one list row to editingInstance by row ID: 0 is the instance ID, 1 the name, 2
		/// and above a parameter named through itemMapping. It returns false when the name is
		/// unchanged, when ModifyInstance reports false, or when a new ID is taken; otherwise true,
		/// including when row 0 keeps the same ID.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		bool EditPlMasterInTreeView(int itemId, object value, string groupName, string subGroupName)
		{
			InstancesList ins = hgroups[groupName].SubGroups[subGroupName].Instances;
			
			if (itemId > 1)
			{
				string param = (string)itemMapping[itemId];
				if (ins.ModifyInstance(editingInstance.ID, param, value) == false)
					return false;
			}
			if (itemId == 1)
			{
				if (ins[editingInstance.ID].Name != (string)value)
					ins[editingInstance.ID].Name = (string) value;
				else return false;
			}
			
			if (itemId == 0)
			{
				int oldIDIns = editingInstance.ID;
				int newIDIns = (int) value;
				if (oldIDIns != newIDIns)
				{
					// The new ID is checked against the whole model; if free, the instance is
					// removed and re-added under it, otherwise an error box is shown and the ID
					// stays.
					if (VerifyIDController(newIDIns))
					{
						Instance addIns = ins.RemoveInstance(editingInstance.ID);
						addIns.ID = newIDIns;
						ins.Add(addIns);
					} else
					{
						RalneVo.Base.RCPControls.RCPMessageBox rcp = new RalneVo.Base.RCPControls.RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.wrongIDError), MessagesResourceManager.GetMessageOf(MessagesCodes.error));
						rcp.ShowDialog();
						return false;
					}
				}
			}
			return true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void TreeMasterAfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeAfterSelect2();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void DropItemMouseUp()
		{
			// The selected node must be an instance node, whose name parses to the ID.
			int instanceID = Convert.ToInt32(treeMaster.SelectedNode.Name);
			
			// The ID is removed from every subgroup, consistent with IDs being unique model-wide.
			foreach (Group group in hgroups)
			{
				foreach (SubGroup subGroup in group.SubGroups)
				{
					subGroup.RemoveInstance(instanceID);
				}
			}
			
			treeMaster.SelectedNode.Remove();
			SetModificationFileTool();
			// The tree has moved the selection after the removal, so buttons and list are
			// refreshed for the new node.
			TreeAfterSelect2();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void NewItemMouseUp()
		{
			string groupName, subGroupName;
			GetGroupAndSubGroupNames(out groupName, out subGroupName);
			// The new instance comes from the selected subgroup, gets the lowest free ID and
			// default icon, and goes into the model before its tree node is added.
			Instance newItem = hgroups[groupName].SubGroups[subGroupName].GetNewInstance();
			newItem.ID = calculateNewIDInstance();
			newItem.ImagePathFile = newItem.GetIconDefaultPath();
			hgroups[groupName].SubGroups[subGroupName].AddInstance(newItem);
			// The icon is loaded before the node is added so its image key already exists.
			LoadIconsInTreeView(newItem.ImagePathFile);
			TreeNode stepUpperNode = treeMaster.Nodes[groupName].Nodes[subGroupName];
			stepUpperNode.Nodes.Add(newItem.ID.ToString(), newItem.Name, newItem.ImagePathFile);
			treeMaster.SelectedNode.Expand();
			stepUpperNode.Nodes[newItem.ID.ToString()].SelectedImageKey = newItem.ImagePathFile;
			ParameterListFromInstance(newItem);
			SetModificationFileTool();
			TreeAfterSelect2();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void CutMouseUp()
		{
			string groupName, subGroupName;
			int instanceID = Convert.ToInt32(treeMaster.SelectedNode.Name);
			TreeNode node = treeMaster.SelectedNode;
			if (node.Level == 1)
			{
				subGroupName = node.Name;
				groupName = node.Parent.Name;
			} else
			{
				subGroupName = node.Parent.Name;
				groupName = node.Parent.Parent.Name;
			}
			// The clone is stored, so paste later inserts a copy under a fresh ID even though the
			// original is removed here.
			copiedItem = FindInstanceById(instanceID).Clone();
			copiedGroupName = groupName;
			copiedSubGroupName = subGroupName;
			
			RemoveInstance(groupName, subGroupName, copiedItem.ID);
			treeMaster.SelectedNode.Remove();
			treeMaster.Refresh();

			TreeAfterSelect2();
			
			SetModificationFileTool();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void CopyMouseUp()
		{
			string groupName, subGroupName;
			int instanceID = Convert.ToInt32(treeMaster.SelectedNode.Name);
			TreeNode node = treeMaster.SelectedNode;
			if (node.Level == 1)
			{
				subGroupName = node.Name;
				groupName = node.Parent.Name;
			} else
			{
				subGroupName = node.Parent.Name;
				groupName = node.Parent.Parent.Name;
			}
			// Unlike cut, the model is untouched, so the dirty flag is not set; the refresh lets
			// paste become enabled.
			copiedItem = FindInstanceById(instanceID).Clone();
			copiedGroupName = groupName;
			copiedSubGroupName = subGroupName;
			TreeAfterSelect2();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void PasteMouseUp()
		{
			// Cloning again makes repeated pastes independent instances, each with its own new ID.
			Instance instanceS = copiedItem.Clone();
			instanceS.ID = calculateNewIDInstance();
			TreeNode selNode = treeMaster.SelectedNode;
			string groupName;
			string subGroupName;
			// The target is the selected subgroup or the instance's parent subgroup; button rules
			// limit this to the copied item's source subgroup.
			if (selNode.Level == 1)
			{
				subGroupName = selNode.Name;
				groupName = selNode.Parent.Name;
			} else
			{
				subGroupName = selNode.Parent.Name;
				groupName = selNode.Parent.Parent.Name;
			}
			AddInstance(groupName, subGroupName, instanceS);
			TreeNode stepUpperNode =treeMaster.Nodes[groupName].Nodes[subGroupName];
			stepUpperNode.Nodes.Add(instanceS.ID.ToString(), instanceS.Name, instanceS.ImagePathFile);
			selNode.Expand();
			stepUpperNode.Nodes[instanceS.ID.ToString()].SelectedImageKey = instanceS.ImagePathFile;
			
			TreeAfterSelect2();
			
			SetModificationFileTool();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void PreviousItemMouseUp()
		{
			// Moving the row selection in view mode always leaves a row selected, so the value
			// button can be enabled.
			if (readOnly)
				btnUndoModify.Enabled = true;
			plMaster.SelectPreviousItem();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void NextItemMouseUp()
		{
			if (readOnly)
				btnUndoModify.Enabled = true;
			plMaster.SelectNextItem();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ImageSelectMouseUp()
		{
			// Icons are only chosen for instance nodes.
			if (treeMaster.SelectedNode.Level != 2)
				return;
			
			// The chooser starts in the graphics directory combined with a localized path and can
			// also browse the custom root.
			ImgChooser iMyF = new ImgChooser(TpaIni.GetDirGraphic() + Localization2.StringTable.rp(3190));
			iMyF.RootCustom = strUriRoot;
			if (iMyF.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// As in LoadIconsInTreeView, each chosen path is loaded once and kept under its
				// path as key.
				if (treeMaster.ImageList.Images.ContainsKey(iMyF.FileChoose)==false)
				{
					Image img;
					using (Image src = System.Drawing.Image.FromFile(iMyF.FileChoose))
						img = new Bitmap(src);
					treeMaster.ImageList.Images.Add(iMyF.FileChoose, img);
				}
				
				TreeNode node = treeMaster.SelectedNode;
				node.ImageKey = iMyF.FileChoose;
				node.SelectedImageKey = iMyF.FileChoose;
				treeMaster.Refresh();
				string instanceName = node.Name;
				string subGroupName = node.Parent.Name;
				string groupName = node.Parent.Parent.Name;
				int instanceIDSub = Convert.ToInt32(instanceName);
				// The model's icon path is updated so RebuildTree and saving keep the new image.
				hgroups[groupName].SubGroups[subGroupName].Instances[instanceIDSub].ImagePathFile = iMyF.FileChoose;
				SetModificationFileTool();
				TreeAfterSelect2();
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PlMasterDoubleClick(object sender, EventArgs e)
		{
			// Double click starts grid editing only in edit mode while unlocked.
			if (!readOnly && !IsLocked)
			{
				// Row 0 holds the instance ID, which identifies the instance to edit.
				RalneVo.Controls.Property idItem = plMaster.GetItemByID(0);
				if (idItem == null) return;
				int itemID = (int)idItem.Value;
				string groupName, subGroupName;
				GetGroupAndSubGroupNames(out groupName, out subGroupName);
				if (groupName != null && subGroupName != null)
				{
					editingInstance = hgroups[groupName].SubGroups[subGroupName].Instances[itemID];

					plMaster.Editable = true;
					
					btnOK.Enabled = true;
					// The value button stays off until OK writes the values back.
					btnUndoModify.Enabled = false;
					
					btnUndoNC.Enabled = true;
					btnSetNC.Enabled = true;
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void SaveMouseUp()
		{
			if (SaveCmd != null) SaveCmd();
			this.changed = false;
			TreeAfterSelect2();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void EditValueMouseUp()
		{
			RalneVo.Controls.Property selItem;
			string groupName, subGroupName;
			Form form_;
			object text;
			RalneVo.Base.RCPControls.Keyboards.AlphanumericKeyboardForm alphakbd = null;
			RalneVo.Base.RCPControls.Keyboards.NumericKeyboardForm numkbd = null;
			RalneVo.Controls.PropertyListItem selected = plMaster.SelectedItem;
			// Outside view mode the button only starts grid editing, like a double click.
			if (!readOnly)
			{
				int itemID = (int)plMaster.GetItemByID(0).Value;
				GetGroupAndSubGroupNames(out groupName, out subGroupName);
				editingInstance = hgroups[groupName].SubGroups[subGroupName].Instances[itemID];
				plMaster.Editable = true;
				btnOK.Enabled = true;
				btnUndoModify.Enabled = false;
				btnUndoNC.Enabled = true;
				btnSetNC.Enabled = true;
				return;
			}
			// A selected category is not a Property, so the cast throws and the catch toggles its
			// expansion instead.
			try
			{
				selItem = (RalneVo.Controls.Property) selected;
			}
			catch (InvalidCastException)
			{ //caso in cui è selezionata categoria
				RalneVo.Controls.Category catSel = (RalneVo.Controls.Category) selected;
				catSel.Expanded = !catSel.Expanded;
				return;
			}
			// Integer and float rows get the numeric keyboard with the matching integer setting;
			// other rows get the text keyboard seeded with the current value.
			if (selItem.Type == RalneVo.Controls.PropertyType.PTInt)
			{
				numkbd = new RalneVo.Base.RCPControls.Keyboards.NumericKeyboardForm();
				numkbd.IsInteger = true;
				numkbd.FormCaption = "";
				numkbd.DefaultValue = selItem.Value;
				
				form_ = numkbd;
				
			} else if (selItem.Type == RalneVo.Controls.PropertyType.PTFloat)
			{
				numkbd = new RalneVo.Base.RCPControls.Keyboards.NumericKeyboardForm();
				numkbd.IsInteger = false;
				numkbd.FormCaption = "";
				numkbd.DefaultValue = selItem.Value;
				
				form_ = numkbd;
			}
			else {
				alphakbd = new RalneVo.Base.RCPControls.Keyboards.AlphanumericKeyboardForm((string)selItem.Value);
				alphakbd.FormCaption = "";
				form_ = alphakbd;
			}
			if (form_.ShowDialog() == DialogResult.OK)
			{
				// Only one keyboard was created, so a null text keyboard means the numeric one
				// supplies the value.
				text = (alphakbd == null) ? (object)numkbd.Value : alphakbd.TextInserted;
				form_.Dispose();
				
				int itemID = (int)plMaster.GetItemByID(0).Value;

				GetGroupAndSubGroupNames(out groupName, out subGroupName);
				InstancesList instancesList = hgroups[groupName].SubGroups[subGroupName].Instances;
				// editingInstance is set before EditPlMasterInTreeView because that method reads
				// its ID.
				editingInstance = instancesList[itemID];

				if (!EditPlMasterInTreeView(selItem.ID, text, groupName, subGroupName))
					return;
				
				selItem.Value = text;
				// RebuildTree empties tree and list, so the path is expanded again and the
				// instance node reselected by its possibly changed ID before the list is refilled
				// on the edited row.
				RebuildTree();
				
				treeMaster.Nodes[groupName].Expand();
				treeMaster.Nodes[groupName].Nodes[subGroupName].Expand();
				TreeNode nodeSelected = treeMaster.Nodes[groupName].Nodes[subGroupName].Nodes[editingInstance.ID.ToString()];
				treeMaster.SelectedNode = nodeSelected;
				SaveItemINPlMasterAt(selItem.ID);

				editingInstance = null;
				
				SetModificationFileTool();
				
				// false keeps the list just refilled with the edited row selected.
				TreeAfterSelect2(false);
			}
			else
				form_.Dispose();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void PlMasterAfterSelect(object sender, RalneVo.Controls.PropertyListEventArgs e)
		{
			// In view mode a selected row is enough to offer value editing.
			if ((readOnly) && (!IsLocked))
				btnUndoModify.Enabled = true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void TreeMasterNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			Console.WriteLine("node mouse lick: " + e.X + " - " + e.Y);
			Console.WriteLine(e.Node.Bounds.Left + " - ");
			// A click while the grid is editable first writes the pending values back without a
			// rebuild, then rebuilds once and reselects the clicked node at its own level.
			if(this.plMaster.Editable)
			{
				GoSettingValueCmd(false);
				RebuildTree();
				string groupName, subGroupName;
				if (e.Node.Parent != null && e.Node.Parent.Parent != null)
				{
					groupName = e.Node.Parent.Parent.Name;
					subGroupName = e.Node.Parent.Name;
					treeMaster.Nodes[groupName].Expand();
					treeMaster.Nodes[groupName].Nodes[subGroupName].Expand();
					TreeNode node = treeMaster.Nodes[groupName].Nodes[subGroupName].Nodes[e.Node.Name];
					treeMaster.SelectedNode = node;
					SaveItemINPlMasterAt(Convert.ToInt32(e.Node.Name));
				}
				else if (e.Node.Parent != null)
				{
					groupName = e.Node.Parent.Name;
					subGroupName = e.Node.Name;
					treeMaster.Nodes[groupName].Expand();
					treeMaster.SelectedNode = treeMaster.Nodes[groupName].Nodes[subGroupName];
				}
				else
				{
					treeMaster.CollapseAll();
					treeMaster.SelectedNode = treeMaster.Nodes[e.Node.Name];
				}
				// The dirty flag is set here whether or not any value changed.
				SetModificationFileTool();
				TreeAfterSelect2(false);
			}
			
			if (readOnly && e.Node != null)
			{
				// In view mode a click right of 37 + (Bounds.Left - 73) toggles expansion: with
				// Bounds.Left = 100 the threshold is 64, so a click at X = 80 toggles.
				if (e.X > 37 + (e.Node.Bounds.Left - 73))
				{
					if (e.Node.IsExpanded)
					{
						e.Node.Collapse();
						return;
					}
					e.Node.Expand();
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ImageHelpMouseUp()
		{
			((System.Windows.Forms.Form)imgHelpForm).StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			imgHelpForm.FileChoose = this.uri;
			// The dialog only opens when the stored path still points to an existing file.
			if (File.Exists(uri))
				((System.Windows.Forms.Form)imgHelpForm).ShowDialog();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OKMouseUp()
		{
			GoSettingValueCmd(true);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void GoSettingValueCmd(bool refreshTree)
		{
			bool modify = false;
			string groupName, subGroupName;
			int index = 0;
			GetGroupAndSubGroupNames(out groupName, out subGroupName);
			// AcceptChanges first commits the grid's pending edit so row values are current.
			plMaster.AcceptChanges();
			// Rows are written back in the order EditInstanceInPlMasterAt created them: 0, 1, free
			// parameters, then category parameters, so index must advance once per parameter in
			// the same order.
			RalneVo.Controls.Property pr = plMaster.GetItemByID(index++);
			if (EditPlMasterInTreeView(pr.ID, pr.Value, groupName, subGroupName))
				modify = true;
			pr = plMaster.GetItemByID(index++);
			if (EditPlMasterInTreeView(pr.ID, pr.Value, groupName, subGroupName))
				modify = true;
			
			foreach (ParametersList.Parameter param in editingInstance.FreeParam)
			{
				pr = plMaster.GetItemByID(index);
				if (EditPlMasterInTreeView(pr.ID, pr.Value, groupName, subGroupName))
					modify = true;
				
				pr.Selected = false;
				index++;
			}
			
			foreach (ParametersList.Category categoryGroup in editingInstance.Categories)
			{
				foreach (ParametersList.Parameter param in categoryGroup.Parameters)
				{
					pr = plMaster.GetItemByID(index);
					if (EditPlMasterInTreeView(pr.ID, pr.Value, groupName, subGroupName))
						modify = true;
					
					pr.Selected = false;
					index++;
				}
			}
			
			// Only with refreshTree and at least one changed row is the tree rebuilt and the
			// instance reselected.
			if (modify && refreshTree)
			{
				RebuildTree();
				
				treeMaster.Nodes[groupName].Expand();
				treeMaster.Nodes[groupName].Nodes[subGroupName].Expand();
				TreeNode nodeSelected = treeMaster.Nodes[groupName].Nodes[subGroupName].Nodes[editingInstance.ID.ToString()];
				treeMaster.SelectedNode = nodeSelected;
				SaveItemINPlMasterAt(editingInstance.ID);
				
				SetModificationFileTool();
				TreeAfterSelect2(false);
			}

			// Editing always ends here, changed or not: grid locked, OK off, value button on,
			// previous/next off.
			editingInstance = null;
			plMaster.Editable = false;
			btnOK.Enabled = false;
			btnUndoModify.Enabled = true;
			btnUndoNC.Enabled = false;
			btnSetNC.Enabled = false;
		}
	}
}
