/*
 * Provides a modal dialog for choosing a file to open or a file name to save under, built on
 * RCPForm with large buttons and an on-screen keyboard. The constructors set the start directory
 * and wrap the caller's filters in a FiltersList; the Load handler then fills the list view and
 * the directory combo box. Every move between folders (combo box, double action on a list item,
 * up, back) goes through ChangeDisplayedFolderIfPathIsValid, which keeps the history stack, the
 * list view and the combo box in step. A filter change reloads the folder through the FiltersList
 * event. Accepting a file closes with DialogResult.OK and fileName set; any other close empties
 * FileName and DirectoryPath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using System.IO;

namespace RalneVo.Base.RCPControls
{
	public class RCPManageFileDialog : RCPForm
	{
		/// <summary>
		/// Chooses the captions and the save-only behaviour: FileSave enables the keyboard entry
		/// and the overwrite prompts, FileOpen does not.
		/// </summary>
		public enum Kind
		{
			FileOpen,
			FileSave,
			// Names another version of the callers uses.
			OpenFile = FileOpen,
			SaveFile = FileSave,
		}

		/// <summary>
		/// An immutable name/extension pair shown in the file-type combo box; the extension is
		/// stored without "*." and without a dot, e.g. "cfg".
		/// </summary>
		public class Filter
		{
			/// <summary>
			/// Filter used when the dialog is built without filters; its "*" extension gives the
			/// pattern "*.*".
			/// </summary>
			public static Filter AllFilesFilter;

			private string name;
			private string extension;

			public string Name
			{
				get { return this.name; }
			}

			public string Extension
			{
				get { return this.extension; }
			}

			/// <summary>
			/// Search pattern passed to Directory.GetFiles, e.g. extension "cfg" gives "*.cfg".
			/// </summary>
			public string FullExtension
			{
				get { return "*." + this.extension; }
			}

			static Filter()
			{
				AllFilesFilter = new Filter("All Files", "*");
			}

			public Filter(string name, string extension)
			{
				// Empty strings are rejected the same way as null, both as ArgumentNullException.
				if ((name == null) || (name.Length == 0)) {
					throw new ArgumentNullException("name");
				}
				if ((extension == null) || (extension.Length == 0)) {
					throw new ArgumentNullException("extension");
				}

				this.name = name;
				this.extension = extension;
			}

			public override string ToString()
			{
				string name = "\"" + this.name + "\"";
				string extension = "(*." + this.extension + " files)";
				return "FILTER: " + name + " " + extension;
			}
		}
		/// <summary>
		/// Holds the dialog's filters and the selected index, and raises SelectedFilterIndexChanged
		/// when the index really changes. A null filters array marks an empty list, and most
		/// members then throw VoidListException.
		/// </summary>
		private class FiltersList
		{
			public delegate void SelectedFilterIndexChangedEventHandler(Object sender, EventArgs ea);
			public class VoidListException : Exception
			{
				public VoidListException() : base() { }
			}
			/// <summary>
			/// Null only while the index is -1, which happens only for an empty list.
			/// </summary>
			public Filter SelectedFilter
			{
				get {
					if (this.selectedFilterIndex == -1) {
						return null;
					}
					return this.filters[this.selectedFilterIndex];
				}
			}
			public ushort SelectedFilterIndex
			{
				get {
					if (this.filters == null) { throw new VoidListException(); }
					return (ushort)this.selectedFilterIndex;
				}
				// Setting the current value again returns before notifying, so ReLoadCB's write to
				// the combo box, which comes back through filterChoiceCB_SelectedIndexChanged with
				// the same index, does not reload the folder.
				set {
					if (this.filters == null) { throw new VoidListException(); }
					if (value == this.selectedFilterIndex) {
						return;
					}
					this.selectedFilterIndex = value;
					NotifySelectedFilterIndexChangedIfNeeded();
				}
			}

			private Filter[]						filters;
			private int								selectedFilterIndex;
			private SelectedFilterIndexChangedEventHandler selectedFilterIndexChanged;

			public FiltersList()
			{
				this.filters = null;
				this.selectedFilterIndex = -1;
			}

			/// <summary>
			/// Null and zero-length arrays both give an empty list. Otherwise each filter is copied
			/// into a new Filter, so later changes to the caller's array do not reach the dialog,
			/// and selectedFilterIndex keeps the field default 0, selecting the first filter.
			/// </summary>
			public FiltersList(Filter[] filters)
			{
				if ((filters == null) || (filters.Length == 0)) {
					this.filters = null;
					this.selectedFilterIndex = -1;
				} else {
					this.filters = new Filter[filters.Length];
					for (ushort iFilter = 0; iFilter < filters.Length; iFilter++) {
						this.filters[iFilter] = new Filter(filters[iFilter].Name, filters[iFilter].Extension);
					}
				}
			}

			public override string ToString()
			{
				string filtersStr;
				string additionalStr = "";
				if (this.filters != null) {
					filtersStr = this.filters.Length + " filter" + (this.filters.Length == 1 ? "" : "s");
					filtersStr += "(";
					for (ushort filterIndex = 0; filterIndex < this.filters.Length; filterIndex++) {
						filtersStr += this.filters[filterIndex].ToString();
						if (filterIndex != this.filters.Length - 1) {
							filtersStr += ", ";
						}
					}
					filtersStr += ")";
					additionalStr = ", selected filter index = " + this.selectedFilterIndex;
				} else {
					filtersStr = "no filters";
				}
				return "FILTERS' LIST: " + filtersStr + additionalStr;
			}

			/// <summary>
			/// Replaces the combo box items with the filter names in list order, so combo index and
			/// filter index match, then selects the current filter.
			/// </summary>
			public void ReLoadCB(ComboBox cb)
			{
				if (cb == null) {
					throw new ArgumentNullException("cb");
				}
				if (this.filters == null) {
					throw new VoidListException();
				}
				cb.Items.Clear();
				for (ushort filterIndex = 0; filterIndex < this.filters.Length; filterIndex++) {
					cb.Items.Add(this.filters[filterIndex].Name);
				}
				cb.SelectedIndex = this.selectedFilterIndex;
			}

			public event SelectedFilterIndexChangedEventHandler SelectedFilterIndexChanged
			{
				add { this.selectedFilterIndexChanged += value; }
				remove { this.selectedFilterIndexChanged -= value; }
			}

			private void NotifySelectedFilterIndexChangedIfNeeded()
			{
				if (this.selectedFilterIndexChanged != null) {
					this.selectedFilterIndexChanged(this, new EventArgs());
				}
			}
		}
		/// <summary>
		/// Pixel sizes for painting directoryChoiceCB items: a 32x32 icon, 20 px of indent per
		/// level and 2 px gaps.
		/// </summary>
		private static class DirectoryChoiceCBSizes
		{
			public static Size IconImageSize = new Size(32, 32);
			public const int ItemIndentationPixels = 20;
			public const int HorizontalPaddingInterspace = 2;
		}
		/// <summary>
		/// One row of the directory combo box: the Desktop, a drive, or one folder on the path to
		/// the current directory, with its indent level and whether it is the current folder.
		/// </summary>
		private struct DriveCBItem
		{
			private string drivePath;
			private DriveType type;
			private string name;
			private int indentationLevel;
			private bool current;

			public string Path
			{
				get { return this.drivePath; }
			}
			public DriveType Type
			{
				get { return this.type; }
			}
			/// <summary>
			/// Unknown and NoRootDirectory rows show their bare name. Other rows append the path,
			/// e.g. name "Drive" and path "C:\" give "Drive (C:\)". With an empty name the text
			/// comes from the drive type, and "A:\" or "B:\" removable drives count as floppies.
			/// </summary>
			public string DescriptiveName
			{
				get {
					switch (this.type)
					{
						case DriveType.Unknown:
						case DriveType.NoRootDirectory:
							return this.name;
					}

					string pathExtension = " (" + this.drivePath + ")";
					if (this.name != "") {
						return this.name + pathExtension;
					}

					switch (Type)
					{
						case DriveType.Fixed:
							if (this.drivePath == Directory.GetDirectoryRoot(Environment.SystemDirectory)) {
								return "System" + pathExtension;
							} else {
								return "Local Disc" + pathExtension;
							}
						case DriveType.CDRom:
							return "CD Rom" + pathExtension;
						case DriveType.Ram:
							return "RAM Disc" + pathExtension;
						case DriveType.Network:
							return "Network Drive" + pathExtension;
						case DriveType.Removable:
							if ((this.drivePath == "A:\\") || (this.drivePath == "B:\\")) {
								return "3.5 Floppy" + pathExtension;
							} else {
								return "Removable Disc" + pathExtension;
							}
					}
					return "";
				}
			}
			public int IndentationLevel
			{
				get { return this.indentationLevel; }
			}
			/// <summary>
			/// Index into drivesIconsList, whose nine images use keys 0 to 8. Folder rows use 2
			/// when they are the current folder and 1 otherwise.
			/// </summary>
			public int IconIndex
			{
				get {
					switch (this.type)
					{
						case DriveType.Unknown:
							return 0;
						case DriveType.NoRootDirectory:
							if (this.current) {
								return 2;
							} else {
								return 1;
							}
						case DriveType.CDRom:
							return 5;
						case DriveType.Fixed:
							return 4;
						case DriveType.Removable:
							return 3;
						case DriveType.Network:
							return 6;
						case DriveType.Ram:
							return 7;
						default:
							return 8;
					}
				}
			}

			public DriveCBItem(string drivePath, DriveType type, string name, int indentationLevel, bool current)
			{
				this.drivePath = drivePath; 
				this.type = type;
				this.name = name;
				this.indentationLevel = indentationLevel;
				this.current = current;
			}

			public DriveCBItem(string drivePath, DriveType type, string name, int indentationLevel) : this(drivePath, type, name, indentationLevel, false) { }

			public override string ToString()
			{
				string pathStr = "path = \"" + this.drivePath + "\"";
				string typeStr = "type = " + this.type;
				string descriptiveNameStr = "descriptive name = \"" + DescriptiveName + "\"";
				string indentationLevelStr = "indentation level = " + this.indentationLevel;
				string iconIndexStr = "icon index = " + this.IconIndex;
				return "DRIVE COMBO BOX ITEM: " + pathStr + ", " + typeStr + ", " + descriptiveNameStr + ", " + indentationLevelStr + ", " + iconIndexStr;
			}
		}
		public enum FileSystemObjectType
		{
			File,
			Directory
		}
		/// <summary>
		/// Caches the columns shown for one file or folder (name, size, type, last write time) and
		/// orders entries for the list view.
		/// </summary>
		private class FileSystemObjectPropertiesExposer : IComparable
		{
			private const int KiloByteSize = 1024;
			private FileSystemInfo fsi;
			private FileSystemObjectType fyleSystemType;
			private string typeStr;
			private string kBSizeStr;
			private string lastWriteTimeStr;

			internal string Name
			{
				get { return this.fsi.Name; }
			}
			internal string FullName
			{
				get { return this.fsi.FullName; }
			}
			internal string KBSizeStr
			{
				get { return this.kBSizeStr; }
			}
			internal string TypeStr
			{
				get { return this.typeStr; }
			}
			internal string LastWriteTimeStr
			{
				get { return this.lastWriteTimeStr; }
			}


			/// <summary>
			/// Looks the extension up under HKEY_CLASSES_ROOT, reads its default value as a second
			/// key name, and returns that key's default value. If any step is missing, it falls
			/// back to the upper-cased extension without its dot, e.g. ".cfg" gives "CFG".
			/// </summary>
			private string GetFileTypeStr(string extension)
			{
				using (Microsoft.Win32.RegistryKey rootMostSpecificKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(extension)) {
					if (rootMostSpecificKey != null) {
						if (rootMostSpecificKey.GetValue("") != null) {
							string sectionMostSpecificKeyName = rootMostSpecificKey.GetValue("").ToString();
							using (Microsoft.Win32.RegistryKey sectionMostSpecificKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(sectionMostSpecificKeyName)) {
								if (sectionMostSpecificKey != null) {
									if (sectionMostSpecificKey.GetValue("") != null) {
										return sectionMostSpecificKey.GetValue("").ToString();
									}
								}
							}
						}
					}
				}
				return extension.TrimStart('.').ToUpper();
			}
			/// <summary>
			/// Rounds up to whole kilobytes and groups digits, e.g. 1500 bytes gives 1.46, then 2,
			/// then "2 KB"; 0 bytes gives "0 KB".
			/// </summary>
			private string GetKBFileSizeStr(long sizeInBytes)
			{
				return (Math.Ceiling((double)sizeInBytes / KiloByteSize)).ToString("#,0.") + " KB";
			}

			public FileSystemObjectPropertiesExposer(FileSystemInfo fsi)
                                : base()
            {
				if (fsi == null) {
					throw new ArgumentNullException();
				}
				this.fsi = fsi;
				// Folders get an empty size string, and GetItemType relies on this to tell folders
				// from files, since a file always gets at least "0 KB".
				if (this.fsi is FileInfo) {
					this.typeStr = GetFileTypeStr(this.fsi.Extension);
					this.kBSizeStr = GetKBFileSizeStr(((FileInfo)this.fsi).Length);
					this.fyleSystemType = FileSystemObjectType.File;
				} else {
					this.typeStr = "Directory";
					this.kBSizeStr = "";
					this.fyleSystemType = FileSystemObjectType.Directory;
				}
				this.lastWriteTimeStr = this.fsi.LastWriteTime.ToString();
			}
			/// <summary>
			/// Folders sort before files, folders by name, files by type text and then by name. Any
			/// other argument type throws ArgumentException, so directoryContents must hold only
			/// these objects.
			/// </summary>
			public int CompareTo(Object obj)
			{
				FileSystemObjectPropertiesExposer fsope = (obj as FileSystemObjectPropertiesExposer);
				if (fsope == null) {
					throw new ArgumentException();
				}
				int difference;
				if (fsope.fyleSystemType == FileSystemObjectType.Directory) {
					if (this.fyleSystemType == FileSystemObjectType.Directory) {
						difference = this.fsi.Name.CompareTo(fsope.Name);
					} else {
						difference = 1;
					}
				} else {
					if (this.fyleSystemType == FileSystemObjectType.Directory) {
						difference = -1;
					} else {
						difference = this.typeStr.CompareTo(fsope.TypeStr);
						if (difference == 0) {
							difference = this.fsi.Name.CompareTo(fsope.Name);
						}
					}
				}
				return difference;
			}
		}

		/// <summary>
		/// Which dialog this is, fixed at construction.
		/// </summary>
		private Kind kind;
		/// <summary>
		/// Name of the file without its directory; kept equal to the text box by
		/// selectedFileNameTB_TextChanged.
		/// </summary>
		private string fileName = "";
		private string currentlySelectedDirectoyPath;
		/// <summary>
		/// Folders left by forward navigation, popped by the back button; its count decides whether
		/// that button is enabled.
		/// </summary>
		private Stack<string> previouslyDisplayedDirectoriesStack;
		/// <summary>
		/// Combo box index of the folder now displayed, restored when a choice turns out to be
		/// inaccessible.
		/// </summary>
		private int latestValidDirectoryChoiceCBItemIndex;
		private SysImageList sysILLarge, sysILSmall;
		private List<FileSystemObjectPropertiesExposer> directoryContents;
		private List<DriveCBItem> driveCBItemsList;
		private FiltersList filters;
		/// <summary>
		/// Turned off while the directory combo box is refilled, so setting its SelectedIndex does
		/// not trigger navigation.
		/// </summary>
		private bool processDirectoryChoiceCBEvents = true;

		#region Designer Code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label folderChoiceCBLabel;
		private System.Windows.Forms.ComboBox directoryChoiceCB;
		private System.Windows.Forms.ListView filesAndFolderDisplayerLV;
		private System.Windows.Forms.ImageList drivesIconsList;
		private System.Windows.Forms.Label selectedFileNameTBLabel;
		private System.Windows.Forms.TextBox selectedFileNameTB;
		private System.Windows.Forms.Label filterChoiceCBLabel;
		private System.Windows.Forms.ComboBox filterChoiceCB;
		private Buttons.RCPImageButton btnSelectItemUp;
		private Buttons.RCPImageButton btnSelectItemDown;
		private Buttons.RCPImageButton btnDone;
		private Buttons.RCPImageButton btnPreviousDirectory;
		private Buttons.RCPImageButton btnDirectoryUp;
		public string FileName
		{
			get { return this.fileName; }
		}
		public string DirectoryPath
		{
			get { return this.currentlySelectedDirectoyPath; }
		}
		/// <summary>
		/// The setter splits a full path, e.g. "D:\Prog\a.cfg" gives fileName "a.cfg" and directory
		/// "D:\Prog". Set before the dialog is shown, it decides the folder and the name that the
		/// Load handler displays.
		/// </summary>
		public string FilePath
		{
			get { return Path.Combine(this.currentlySelectedDirectoyPath, fileName); }
			set
			{
				if (string.IsNullOrEmpty(value)) {
					throw new ArgumentNullException();
				}
				this.fileName = Path.GetFileName(value);
				this.currentlySelectedDirectoyPath = Path.GetDirectoryName(value);
			}
		}
		#endregion
		#region Aux. Functions

		/// <summary>
		/// Both system image lists go to the list view; icon indices for its rows come from the
		/// small list in RefreshDirectoryContentsInLV.
		/// </summary>
		private void SetImagesLists()
		{
			this.sysILLarge = new SysImageList(SysImageListSize.LargeIcons);
			this.sysILSmall = new SysImageList(SysImageListSize.SmallIcons);
			SysImageListHelper.SetListViewImageList(this.filesAndFolderDisplayerLV, this.sysILSmall, false);
			SysImageListHelper.SetListViewImageList(this.filesAndFolderDisplayerLV, this.sysILLarge, false);
		}
		private void SetFormCaptions()
		{
			// FileSave and any other Kind value take the save captions.
			if (this.kind == Kind.FileOpen) {
				this.FormCaption = MessagesResourceManager.GetMessageOf(MessagesCodes.openFile);
				this.folderChoiceCBLabel.Text = MessagesResourceManager.GetMessageOf(MessagesCodes.folderChoice);
			} else {
				this.FormCaption = MessagesResourceManager.GetMessageOf(MessagesCodes.saveFile);
				this.folderChoiceCBLabel.Text = MessagesResourceManager.GetMessageOf(MessagesCodes.saveInFolder);
			}
		}

		#endregion
		#region Constructors

		/// <summary>
		/// This runs after the two-argument constructor has subscribed to the filter event, so an
		/// index other than 0 already reloads the folder contents here, before Load.
		/// </summary>
		public RCPManageFileDialog(Kind kind, Filter[] filters, ushort selectedFilterIndex) : this(kind, filters)
		{
			this.filters.SelectedFilterIndex = selectedFilterIndex;
			this.filters.ReLoadCB(this.filterChoiceCB);
		}

        
		/// <summary>
		/// The order matters: controls must exist before captions, image lists and filters touch
		/// them. A null filters array falls back to AllFilesFilter, but a zero-length array leaves
		/// the FiltersList empty and ReLoadCB throws VoidListException.
		/// </summary>
		public RCPManageFileDialog(Kind kind, Filter[] filters)
		{
			InitializeComponent();

			/* Initializations. */
			this.kind = kind;
			this.SetFormCaptions();

			// Starts in the directory returned by PrinefenIni.GetDirProduct, or in GetDirExe's
			// directory when that one does not exist.
			this.currentlySelectedDirectoyPath = PrinefenIni.GetDirProduct();

			if (!Directory.Exists(this.currentlySelectedDirectoyPath)) {
				this.currentlySelectedDirectoyPath = PrinefenIni.GetDirExe();
			}

			this.btnPreviousDirectory.Enabled = false;

			this.directoryContents = new List<FileSystemObjectPropertiesExposer>();
			this.previouslyDisplayedDirectoriesStack = new Stack<string>();

			/* Set images lists. */
			this.SetImagesLists();

			/* Initialize filter. */
			if (filters == null) {
				this.filters = new FiltersList(new Filter[] { Filter.AllFilesFilter });
			} else {
				this.filters = new FiltersList(filters);
			}

			// Subscribing only after ReLoadCB keeps the combo box's initial selection from
			// reloading a folder before the form is loaded.
			this.filters.ReLoadCB(this.filterChoiceCB);
			this.filters.SelectedFilterIndexChanged += new FiltersList.SelectedFilterIndexChangedEventHandler(filters_SelectedFilterIndexChanged);
		}
		public RCPManageFileDialog(Kind kind) : this(kind, null)
		{
		}

		#endregion

		void filters_SelectedFilterIndexChanged(Object sender, EventArgs ea)
		{
			this.ReloadAndDisplayDirectoryContents();
		}

		/// <summary>
		/// Reloads from disk, rebuilds the list and scrolls back to the first row, e.g. after a
		/// filter change or a folder change.
		/// </summary>
		private void ReloadAndDisplayDirectoryContents()
		{
			this.ReLoadCurrentDirectoryContents();
			this.RefreshDirectoryContentsInLV();
			if (this.filesAndFolderDisplayerLV.Items.Count > 0) {
				this.filesAndFolderDisplayerLV.Items[0].EnsureVisible();
			}
		}
		/// <summary>
		/// Subfolders are listed whatever the filter, and files only when they match the selected
		/// filter's pattern. Entries with the Hidden or System attribute are skipped in both cases.
		/// Directory.GetDirectories and GetFiles throw if the folder cannot be read.
		/// </summary>
		private void ReLoadCurrentDirectoryContents()
		{
			/* Directories. */
			this.directoryContents.Clear();
			string[] directoryPathsInCurrentDirectoy = Directory.GetDirectories(this.currentlySelectedDirectoyPath);
			foreach (string directoryPath in directoryPathsInCurrentDirectoy) {
				DirectoryInfo di = new DirectoryInfo(directoryPath);
				if ((di.Attributes & (FileAttributes.System | FileAttributes.Hidden)) == 0) {
					this.directoryContents.Add(new FileSystemObjectPropertiesExposer(di));
				}
			}
			/* Files. */
			string[] fileNamesInCurrentDirectoy = Directory.GetFiles(this.currentlySelectedDirectoyPath, this.filters.SelectedFilter.FullExtension);
			foreach (string fileName in fileNamesInCurrentDirectoy) {
				FileInfo fi = new FileInfo(fileName);
				if ((fi.Attributes & (FileAttributes.System | FileAttributes.Hidden)) == 0) {
					this.directoryContents.Add(new FileSystemObjectPropertiesExposer(fi));
				}
			}
		}
		/// <summary>
		/// Sorting uses FileSystemObjectPropertiesExposer.CompareTo. The rows are built into an
		/// array and added in one AddRange between BeginUpdate and EndUpdate so the view repaints
		/// once. The sub-item order name, size, type, time is what GetItemType reads by index.
		/// </summary>
		private void RefreshDirectoryContentsInLV()
		{
			this.directoryContents.Sort();
			this.filesAndFolderDisplayerLV.BeginUpdate();
			this.filesAndFolderDisplayerLV.Items.Clear();
			ListViewItem[] listViewItems = new ListViewItem[this.directoryContents.Count];
			int indexLVItem = 0;
			foreach (FileSystemObjectPropertiesExposer fsope in this.directoryContents) {
				listViewItems[indexLVItem++] = new ListViewItem(new string[] { fsope.Name, fsope.KBSizeStr, fsope.TypeStr, fsope.LastWriteTimeStr }, sysILSmall.IconIndex(fsope.FullName, true));
			}
			this.filesAndFolderDisplayerLV.Items.AddRange(listViewItems);
			this.filesAndFolderDisplayerLV.EndUpdate();
		}

		/// <summary>
		/// Matches drive names case-insensitively, e.g. "c:\" finds "C:\"; it gives Unknown when no
		/// DriveInfo matches.
		/// </summary>
		private DriveType GetDriveType(string requestedDrive, DriveInfo[] drivesInfo)
		{
			requestedDrive = requestedDrive.ToUpper();
			foreach (DriveInfo di in drivesInfo) {
				if (requestedDrive == di.Name.ToUpper()) {
					return di.DriveType;
				}
			}
			return DriveType.Unknown;
		}
		/// <summary>
		/// Rebuilds the combo rows: Desktop at level 0, then each readable logical drive at level
		/// 1. Under the drive that starts the current path, it adds one row per path segment. For
		/// "C:\Data\Prog" this adds "C:\Data" at level 2 and "C:\Data\Prog" at level 3, marked
		/// current, and returns the index of that last row. It returns 0 (Desktop) when no drive
		/// matches.
		/// </summary>
		private int ReloadDriveCBItemsListForCurrentDirectory()
		{
			this.driveCBItemsList = new List<DriveCBItem>();

			string desktopDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			DriveCBItem desktopItem = new DriveCBItem(desktopDirectory, DriveType.Unknown, "Desktop", 0);
			this.driveCBItemsList.Add(desktopItem);

			DriveInfo[] drivesInfo = DriveInfo.GetDrives();
			string[] logicalDrives = Directory.GetLogicalDrives();
			int currentlySelectedCBItem = 0;
			foreach (string logicalDrive in logicalDrives) {
				if (this.IsDirectoryPathAccessible(logicalDrive)) {
					DriveType driveType = GetDriveType(logicalDrive, drivesInfo);
					// DriveType values above Removable are Fixed, Network, CDRom and Ram, which
					// get the name "Drive". Removable drives keep an empty name so DescriptiveName
					// picks the floppy or removable text.
					string driveDescriptiveName = (driveType > DriveType.Removable ? "Drive" : "");
					DriveCBItem newDriveItem = new DriveCBItem(logicalDrive, driveType, driveDescriptiveName, 1);
					this.driveCBItemsList.Add(newDriveItem);
					if (this.currentlySelectedDirectoyPath.ToUpper().StartsWith(logicalDrive)) {
						currentlySelectedCBItem = (this.driveCBItemsList.Count - 1);
						if (this.currentlySelectedDirectoyPath != logicalDrive) {
							string[] splitPath = this.currentlySelectedDirectoyPath.Split('\\');
							string currentDirPath = logicalDrive;
							for (int i = 1; i < splitPath.Length; i++) {
								bool last = (i == (splitPath.Length - 1));
								currentDirPath += splitPath[i];
								DriveCBItem currentItem = new DriveCBItem(currentDirPath, DriveType.NoRootDirectory, splitPath[i], i + 1, last);
								this.driveCBItemsList.Add(currentItem);
								if (last) {
									currentlySelectedCBItem = (this.driveCBItemsList.Count - 1);
								} else {
									currentDirPath += @"\";
								}
							}
						}
					}
				}
			}
			return currentlySelectedCBItem;
		}
		/// <summary>
		/// Also records the selected index as the last valid one, which
		/// ChangeDisplayedFolderIfPathIsValid and directoryChoiceCB_SelectedIndexChanged compare
		/// against.
		/// </summary>
		private void RefreshDirectoryChoiceCB(int selectedCBItem)
		{
			this.directoryChoiceCB.Items.Clear();
			foreach (DriveCBItem dcbi in this.driveCBItemsList) {
				this.directoryChoiceCB.Items.Add(dcbi);
			}
			this.latestValidDirectoryChoiceCBItemIndex = this.directoryChoiceCB.SelectedIndex = selectedCBItem;
		}
		private void ReloadDirectoryChoiceCBForCurrentDirectory()
		{
			int selectedCBItem = ReloadDriveCBItemsListForCurrentDirectory();
			this.processDirectoryChoiceCBEvents = false;
			this.RefreshDirectoryChoiceCB(selectedCBItem);
			this.processDirectoryChoiceCBEvents = true;
		}
		/// <summary>
		/// A path counts as accessible when it exists and its subfolders can be listed without
		/// throwing. Any exception, e.g. from an empty drive or a denied folder, gives false.
		/// </summary>
		private bool IsDirectoryPathAccessible(string path)
		{
			try {
				if (Directory.Exists(path)) {
					if (Directory.GetDirectories(path) != null) {
						return true;
					}
				}
			} catch { }
			return false;
		}
		/// <summary>
		/// Callers pass true for forward moves and false for the back button, so going back does
		/// not push the folder it leaves. On an inaccessible path, the combo box returns to the
		/// last valid row; that change comes back through directoryChoiceCB_SelectedIndexChanged,
		/// which ignores it because the index equals latestValidDirectoryChoiceCBItemIndex.
		/// </summary>
		private void ChangeDisplayedFolderIfPathIsValid(string newDirectoryPath, bool pushLatestDisplayedDirectoryPathInStack)
		{
			if (!this.IsDirectoryPathAccessible(newDirectoryPath)) {
				this.directoryChoiceCB.SelectedIndex = this.latestValidDirectoryChoiceCBItemIndex;
				return;
			}

			if (pushLatestDisplayedDirectoryPathInStack) {
				this.previouslyDisplayedDirectoriesStack.Push(this.currentlySelectedDirectoyPath);
			}
			this.currentlySelectedDirectoyPath = newDirectoryPath;
			this.ReloadAndDisplayDirectoryContents();
			this.ReloadDirectoryChoiceCBForCurrentDirectory();

			this.btnPreviousDirectory.Enabled = (this.previouslyDisplayedDirectoriesStack.Count > 0);
		}

		/// <summary>
		/// Relies on folders having an empty size column (sub-item 1) and files never having one.
		/// </summary>
		private FileSystemObjectType GetItemType(ListViewItem lvi)
		{
			FileSystemObjectType itemType;
			if (lvi.SubItems[1].Text == string.Empty) {
				itemType = FileSystemObjectType.Directory;
			} else {
				itemType = FileSystemObjectType.File;
			}
			return itemType;
		}
		/// <summary>
		/// A selected folder is opened with history. A selected file closes the dialog with OK and
		/// the text box name. In save mode, the name must not be empty and an existing file needs
		/// Yes to the overwrite prompt; otherwise the dialog stays open.
		/// </summary>
		private void ManageFilesAndFolderDisplayerLVSelection()
		{
			if (this.filesAndFolderDisplayerLV.SelectedItems.Count == 0) {
				return;
			}
			ListViewItem item = this.filesAndFolderDisplayerLV.SelectedItems[0];
			if (GetItemType(item) == FileSystemObjectType.Directory) {
				string pathSelectedFolder = Path.Combine(this.currentlySelectedDirectoyPath, item.Text);
				this.ChangeDisplayedFolderIfPathIsValid(pathSelectedFolder, true);
			} else {
                if (kind == Kind.FileSave)
                {
                    if (this.selectedFileNameTB.Text != string.Empty)
                    {
                       
                            if (File.Exists(this.currentlySelectedDirectoyPath + "\\" + this.selectedFileNameTB.Text))
                            {
                                Base.RCPControls.RCPMessageBox overwritePromptMessageBox =
                                    new RCPMessageBox(RalneVo.Base.RCPControls.MessagesResourceManager.GetMessageOf(RalneVo.Base.RCPControls.MessagesCodes.overwritePrompt), "", MessageBoxButtons.YesNo);
                                if (overwritePromptMessageBox.ShowDialog() == DialogResult.Yes)
                                {
                                    this.DialogResult = DialogResult.OK;
                                    this.fileName = this.selectedFileNameTB.Text;
                                    this.Close();
                                    
                                }

                            }
                            else
                            {
                                this.DialogResult = DialogResult.OK;
                                this.fileName = this.selectedFileNameTB.Text;
                                this.Close();
                            }
                    }
                    return;
                }
				this.DialogResult = DialogResult.OK;
				this.fileName = this.selectedFileNameTB.Text;
				this.Close();
			}
		}
		#region Event Handlers

		/// <summary>
		/// Opens the drop-down on the first press instead of waiting for a click on the arrow.
		/// </summary>
		private void directoryChoiceCB_MouseDown(object sender, MouseEventArgs e)
		{
			if (!this.directoryChoiceCB.DroppedDown) {
				this.directoryChoiceCB.DroppedDown = true;
			}
		}
		/// <summary>
		/// Paints each row with its icon and text indented by level, e.g. level 3 gives 60 px, so
		/// the icon starts at X+62 and the text at X+96, centred vertically. The closed combo box's
		/// edit area (ComboBoxEdit state) draws without indent.
		/// </summary>
		private void directoryChoiceCB_DrawItem(object sender, DrawItemEventArgs e)
		{            
			if (e.Index == -1)
				return;

			DriveCBItem driveItem = (DriveCBItem)this.directoryChoiceCB.Items[e.Index];

			int indentation = driveItem.IndentationLevel * DirectoryChoiceCBSizes.ItemIndentationPixels;
			if ((e.State & DrawItemState.ComboBoxEdit) != 0)
			{
				indentation = 0;
			}

			using (SolidBrush backBrush = new SolidBrush(e.BackColor)) {
				e.Graphics.FillRectangle(backBrush, e.Bounds);
			}

			Image icon = this.drivesIconsList.Images[driveItem.IconIndex];
			Point locationIcon = new Point(e.Bounds.X + DirectoryChoiceCBSizes.HorizontalPaddingInterspace + indentation, e.Bounds.Y);
			Rectangle recIcon = new Rectangle(locationIcon, DirectoryChoiceCBSizes.IconImageSize);
			e.Graphics.DrawImage(icon, recIcon);

			string text = driveItem.DescriptiveName;
			Point locationText = new Point(e.Bounds.X + DirectoryChoiceCBSizes.HorizontalPaddingInterspace + DirectoryChoiceCBSizes.IconImageSize.Width + DirectoryChoiceCBSizes.HorizontalPaddingInterspace + indentation, e.Bounds.Y + (e.Bounds.Height - e.Font.Height) / 2);
			using (SolidBrush foreBrush = new SolidBrush(e.ForeColor)) {
				e.Graphics.DrawString(text, e.Font, foreBrush, locationText);
			}

		}
		/// <summary>
		/// Skipped while the combo box is being refilled and when the selection equals the folder
		/// already displayed.
		/// </summary>
		private void directoryChoiceCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!this.processDirectoryChoiceCBEvents) {
				return;
			}
			if (this.latestValidDirectoryChoiceCBItemIndex == this.directoryChoiceCB.SelectedIndex) {
				return;
			}

			string newDirectoryPath = ((DriveCBItem)this.directoryChoiceCB.SelectedItem).Path;
			this.ChangeDisplayedFolderIfPathIsValid(newDirectoryPath, true);
		}

		private void filterChoiceCB_MouseDown(object sender, MouseEventArgs e)
		{
			if (!this.filterChoiceCB.DroppedDown) {
				this.filterChoiceCB.DroppedDown = true;
			}
		}
		/// <summary>
		/// The cast to ushort assumes an item is selected; the FiltersList setter then raises the
		/// reload only if the index changed.
		/// </summary>
		private void filterChoiceCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.filters.SelectedFilterIndex = (ushort)this.filterChoiceCB.SelectedIndex;
		}

		/// <summary>
		/// Moves the single selection up one row and wraps from the first row to the last; with
		/// nothing selected, it selects the last row.
		/// </summary>
		private void btnSelectItemUp_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.filesAndFolderDisplayerLV.Items.Count == 0) {
				return;
			}

			if (this.filesAndFolderDisplayerLV.SelectedItems.Count > 0) {
				int index = this.filesAndFolderDisplayerLV.SelectedIndices[0];
				if (index == 0) {
					this.filesAndFolderDisplayerLV.SelectedItems.Clear();
					this.filesAndFolderDisplayerLV.Items[this.filesAndFolderDisplayerLV.Items.Count - 1].Selected = true;
				} else {
					this.filesAndFolderDisplayerLV.SelectedItems.Clear();
					filesAndFolderDisplayerLV.Items[index - 1].Selected = true;
				}
			} else {
				filesAndFolderDisplayerLV.Items[filesAndFolderDisplayerLV.Items.Count - 1].Selected = true;
			}
			this.filesAndFolderDisplayerLV.SelectedItems[0].EnsureVisible();
			this.filesAndFolderDisplayerLV.Focus();
			((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
		}
		/// <summary>
		/// Moves the selection down one row and wraps from the last row to the first; with nothing
		/// selected, it selects the first row.
		/// </summary>
		private void btnSelectItemDown_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.filesAndFolderDisplayerLV.Items.Count == 0) {
				return;
			}

			if (this.filesAndFolderDisplayerLV.SelectedItems.Count > 0) {
				int index = this.filesAndFolderDisplayerLV.SelectedIndices[0];
				if (index == this.filesAndFolderDisplayerLV.Items.Count - 1) {
					this.filesAndFolderDisplayerLV.SelectedItems.Clear();
					this.filesAndFolderDisplayerLV.Items[0].Selected = true;
				} else {
					this.filesAndFolderDisplayerLV.SelectedItems.Clear();
					filesAndFolderDisplayerLV.Items[index + 1].Selected = true;
				}
			} else {
				filesAndFolderDisplayerLV.Items[0].Selected = true;
			}
			this.filesAndFolderDisplayerLV.SelectedItems[0].EnsureVisible();
			this.filesAndFolderDisplayerLV.Focus();
			((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
		}

		private void btnDirectoryUp_MouseDown(object sender, MouseEventArgs e)
		{
			this.ManageDirectoryUp(sender);
		}
		/// <summary>
		/// Cuts the path at its last backslash, e.g. "C:\Data\Prog" becomes "C:\Data", and
		/// "C:\Data" becomes "C:", which gets "\" appended to stay a root. A path with no backslash
		/// goes to the Desktop row's path.
		/// </summary>
		private void ManageDirectoryUp(object sender)
		{
			int lastIndexOfBackslash = this.currentlySelectedDirectoyPath.LastIndexOf(@"\");
			if (lastIndexOfBackslash != -1) {
				string newDirectoryPath = this.currentlySelectedDirectoyPath.Remove(lastIndexOfBackslash, this.currentlySelectedDirectoyPath.Length - lastIndexOfBackslash);
				if (newDirectoryPath.EndsWith(":")) {
					newDirectoryPath += @"\";
				}
				this.ChangeDisplayedFolderIfPathIsValid(newDirectoryPath, true);
			} else {
				this.ChangeDisplayedFolderIfPathIsValid(((DriveCBItem)this.directoryChoiceCB.Items[0]).Path, true);
			}
		}

		private void btnPreviousDirectory_MouseDown(object sender, MouseEventArgs e)
		{
			// Pop throws on an empty stack, so this depends on the button being disabled whenever
			// the stack is empty. The popped folder is dropped even if it is no longer accessible.
			this.ChangeDisplayedFolderIfPathIsValid(this.previouslyDisplayedDirectoriesStack.Pop(), false);
			if (this.previouslyDisplayedDirectoriesStack.Count == 0) {
				this.btnPreviousDirectory.Enabled = false;
			}
			if (((Buttons.RCPButton)sender).Enabled) {
				((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
			}
		}
		/// <summary>
		/// In save mode with a name typed, it closes with OK for a new file, or for an existing one
		/// after Yes to the overwrite prompt. fileName already holds the text box value through
		/// TextChanged. Otherwise it acts on the list selection.
		/// </summary>
		private void btnDone_MouseDown(object sender, MouseEventArgs e)
		{
            if (kind == Kind.FileSave && this.fileName != string.Empty)
            {
                if (File.Exists(this.currentlySelectedDirectoyPath + "\\" + this.fileName))
                {
                    Base.RCPControls.RCPMessageBox overwritePromptMessageBox =
                        new RCPMessageBox(RalneVo.Base.RCPControls.MessagesResourceManager.GetMessageOf(RalneVo.Base.RCPControls.MessagesCodes.overwritePrompt), "", MessageBoxButtons.YesNo);
                    if (overwritePromptMessageBox.ShowDialog() == DialogResult.Yes)
                    {
                        this.DialogResult = DialogResult.OK;
                        
                        this.Close();
                        return;
                    }
                    if (((Buttons.RCPButton)sender).Enabled) {
                        ((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
                    }
                    return;

                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                   
                    this.Close();
                    return;
                }
            }
            this.ManageFilesAndFolderDisplayerLVSelection();
            if (((Buttons.RCPButton)sender).Enabled) {
				((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
			}
		}

		private void selectedFileNameTB_TextChanged(object sender, EventArgs e)
		{
			this.fileName = this.selectedFileNameTB.Text;
		}
		/// <summary>
		/// In open mode the name comes only from list selection. In save mode the on-screen
		/// keyboard edits it, and a name without an extension gets the selected filter's, e.g.
		/// "prog" with "cfg" gives "prog.cfg".
		/// </summary>
		private void selectedFileNameTB_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.kind == Kind.FileOpen) {
				return;
			}
			using (Keyboards.AlphanumericKeyboardForm alphanumericKeyboard = new Keyboards.AlphanumericKeyboardForm(this.selectedFileNameTB.Text)) {
				alphanumericKeyboard.FormCaption = MessagesResourceManager.GetMessageOf(MessagesCodes.insertFile);
				if (alphanumericKeyboard.ShowDialog() == DialogResult.OK) {
					string fileNameTextInserted = alphanumericKeyboard.TextInserted;
					if (Path.GetExtension(fileNameTextInserted) == string.Empty) {
						fileNameTextInserted = fileNameTextInserted + "." + this.filters.SelectedFilter.Extension;
					}
					this.selectedFileNameTB.Text = fileNameTextInserted;
				}
			}
		}
		/// <summary>
		/// Enter accepts a name that is an existing file, a name without an extension (the filter's
		/// extension is appended), or a name whose extension matches the selected filter. Anything
		/// else leaves the dialog open. In save mode an existing file is taken only after Yes to the
		/// overwrite prompt.
		/// </summary>
		private void selectedFileNameTB_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				bool goodToProceed = false;
				if (File.Exists(Path.Combine(this.currentlySelectedDirectoyPath, this.selectedFileNameTB.Text))) {
					goodToProceed = true;
				} else if (this.selectedFileNameTB.Text != "") {
					string extension = Path.GetExtension(this.selectedFileNameTB.Text);
					if (extension == string.Empty) {
						// Changing the text also updates fileName through
						// selectedFileNameTB_TextChanged.
						this.selectedFileNameTB.Text += "." + this.filters.SelectedFilter.Extension;
						goodToProceed = true;
					} else if (extension == "." + this.filters.SelectedFilter.Extension) {
						goodToProceed = true;
					}
				}
				if (goodToProceed && this.kind == Kind.FileSave && File.Exists(Path.Combine(this.currentlySelectedDirectoyPath, this.selectedFileNameTB.Text))) {
					using (RCPMessageBox overwritePromptMessageBox = new RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.overwritePrompt), "", MessageBoxButtons.YesNo)) {
						goodToProceed = overwritePromptMessageBox.ShowDialog() == DialogResult.Yes;
					}
				}
				if (goodToProceed) {
					this.DialogResult = DialogResult.OK;
					this.fileName = this.selectedFileNameTB.Text;
					this.Close();
				}
			}
		}

		private void filesAndFolderDisplayerLV_MouseUp(object sender, MouseEventArgs e)
		{
			this.ManageFilesAndFolderDisplayerLVSelection();
		}
		/// <summary>
		/// Enter acts on the selected row and Backspace goes to the parent folder.
		/// </summary>
		private void filesAndFolderDisplayerLV_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				this.ManageFilesAndFolderDisplayerLVSelection();
			} else if (e.KeyCode == Keys.Back) {
				this.ManageDirectoryUp(sender);
			}
		}
		/// <summary>
		/// Only files copy their name into the text box; choosing a folder leaves the typed name in
		/// place.
		/// </summary>
		private void filesAndFolderDisplayerLV_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.filesAndFolderDisplayerLV.SelectedItems.Count == 1) {
				ListViewItem item = this.filesAndFolderDisplayerLV.SelectedItems[0];
				FileSystemObjectType itemType = GetItemType(item);
				if (itemType == FileSystemObjectType.File) {
					this.fileName = item.Text;
					this.selectedFileNameTB.Text = this.fileName;
				}
			}
		}

		/// <summary>
		/// Folder contents and the combo box are first loaded here, after any FilePath set by the
		/// caller has taken effect.
		/// </summary>
		private void RCPManageFileDialog_Load(object sender, EventArgs e)
		{
			this.ReloadAndDisplayDirectoryContents();
			this.ReloadDirectoryChoiceCBForCurrentDirectory();

			this.selectedFileNameTB.Text = this.fileName;
			this.selectedFileNameTB.Focus();
		}
		/// <summary>
		/// Any result other than OK empties FileName and DirectoryPath, so FilePath then combines
		/// two empty strings.
		/// </summary>
		private void RCPManageFileDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.DialogResult != DialogResult.OK) {
				this.fileName = "";
				this.currentlySelectedDirectoyPath = "";
			}
		}
		private void RCPManageFileDialog_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) {
				this.Close();
			}
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates the child controls, sets their fonts, places and sizes, and wires the event
		/// handlers above. directoryChoiceCB is an OwnerDrawFixed drop-down list, so
		/// directoryChoiceCB_DrawItem paints its rows, and the list view shows tiles with single
		/// selection.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RCPManageFileDialog));
			this.filesAndFolderDisplayerLV = new System.Windows.Forms.ListView();
			this.selectedFileNameTB = new System.Windows.Forms.TextBox();
			this.filterChoiceCB = new System.Windows.Forms.ComboBox();
			this.directoryChoiceCB = new System.Windows.Forms.ComboBox();
			this.folderChoiceCBLabel = new System.Windows.Forms.Label();
			this.selectedFileNameTBLabel = new System.Windows.Forms.Label();
			this.filterChoiceCBLabel = new System.Windows.Forms.Label();
			this.btnSelectItemUp = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btnSelectItemDown = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btnDone = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.drivesIconsList = new System.Windows.Forms.ImageList(this.components);
			this.btnDirectoryUp = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.btnPreviousDirectory = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
			this.containerPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// containerPanel
			// 
			this.containerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
			this.containerPanel.Controls.Add(this.btnPreviousDirectory);
			this.containerPanel.Controls.Add(this.btnDirectoryUp);
			this.containerPanel.Controls.Add(this.btnDone);
			this.containerPanel.Controls.Add(this.btnSelectItemDown);
			this.containerPanel.Controls.Add(this.btnSelectItemUp);
			this.containerPanel.Controls.Add(this.filterChoiceCBLabel);
			this.containerPanel.Controls.Add(this.selectedFileNameTBLabel);
			this.containerPanel.Controls.Add(this.folderChoiceCBLabel);
			this.containerPanel.Controls.Add(this.filesAndFolderDisplayerLV);
			this.containerPanel.Controls.Add(this.selectedFileNameTB);
			this.containerPanel.Controls.Add(this.filterChoiceCB);
			this.containerPanel.Controls.Add(this.directoryChoiceCB);
			this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.containerPanel.Location = new System.Drawing.Point(0, 0);
			this.containerPanel.Size = new System.Drawing.Size(710, 492);
			// 
			// filesAndFolderDisplayerLV
			// 
			this.filesAndFolderDisplayerLV.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.filesAndFolderDisplayerLV.HideSelection = false;
			this.filesAndFolderDisplayerLV.Location = new System.Drawing.Point(8, 81);
			this.filesAndFolderDisplayerLV.MultiSelect = false;
			this.filesAndFolderDisplayerLV.Name = "filesAndFolderDisplayerLV";
			this.filesAndFolderDisplayerLV.Size = new System.Drawing.Size(627, 300);
			this.filesAndFolderDisplayerLV.TabIndex = 4;
			this.filesAndFolderDisplayerLV.UseCompatibleStateImageBehavior = false;
			this.filesAndFolderDisplayerLV.View = System.Windows.Forms.View.Tile;
			this.filesAndFolderDisplayerLV.SelectedIndexChanged += new System.EventHandler(this.filesAndFolderDisplayerLV_SelectedIndexChanged);
			this.filesAndFolderDisplayerLV.MouseUp += new System.Windows.Forms.MouseEventHandler(this.filesAndFolderDisplayerLV_MouseUp);
			this.filesAndFolderDisplayerLV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.filesAndFolderDisplayerLV_KeyUp);
			// 
			// selectedFileNameTB
			// 
			this.selectedFileNameTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.selectedFileNameTB.Location = new System.Drawing.Point(120, 391);
			this.selectedFileNameTB.Name = "selectedFileNameTB";
			this.selectedFileNameTB.Size = new System.Drawing.Size(477, 38);
			this.selectedFileNameTB.TabIndex = 6;
			this.selectedFileNameTB.TextChanged += new System.EventHandler(this.selectedFileNameTB_TextChanged);
			this.selectedFileNameTB.KeyUp += new System.Windows.Forms.KeyEventHandler(this.selectedFileNameTB_KeyUp);
			this.selectedFileNameTB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.selectedFileNameTB_MouseDown);
			// 
			// filterChoiceCB
			// 
			this.filterChoiceCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.filterChoiceCB.FormattingEnabled = true;
			this.filterChoiceCB.Location = new System.Drawing.Point(120, 436);
			this.filterChoiceCB.Name = "filterChoiceCB";
			this.filterChoiceCB.Size = new System.Drawing.Size(477, 39);
			this.filterChoiceCB.TabIndex = 5;
			this.filterChoiceCB.SelectedIndexChanged += new System.EventHandler(this.filterChoiceCB_SelectedIndexChanged);
			this.filterChoiceCB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.filterChoiceCB_MouseDown);
			// 
			// directoryChoiceCB
			// 
			this.directoryChoiceCB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.directoryChoiceCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.directoryChoiceCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.directoryChoiceCB.FormattingEnabled = true;
			this.directoryChoiceCB.Location = new System.Drawing.Point(120, 22);
			this.directoryChoiceCB.Name = "directoryChoiceCB";
			this.directoryChoiceCB.Size = new System.Drawing.Size(435, 39);
			this.directoryChoiceCB.TabIndex = 7;
			this.directoryChoiceCB.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.directoryChoiceCB_DrawItem);
			this.directoryChoiceCB.SelectedIndexChanged += new System.EventHandler(this.directoryChoiceCB_SelectedIndexChanged);
			this.directoryChoiceCB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.directoryChoiceCB_MouseDown);
			// 
			// folderChoiceCBLabel
			// 
			this.folderChoiceCBLabel.AutoSize = true;
			this.folderChoiceCBLabel.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.folderChoiceCBLabel.Location = new System.Drawing.Point(8, 32);
			this.folderChoiceCBLabel.Name = "folderChoiceCBLabel";
			this.folderChoiceCBLabel.Size = new System.Drawing.Size(0, 25);
			this.folderChoiceCBLabel.TabIndex = 9;
			// 
			// selectedFileNameTBLabel
			// 
			this.selectedFileNameTBLabel.AutoSize = true;
			this.selectedFileNameTBLabel.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.selectedFileNameTBLabel.Location = new System.Drawing.Point(4, 403);
			this.selectedFileNameTBLabel.Name = "selectedFileNameTBLabel";
			this.selectedFileNameTBLabel.Size = new System.Drawing.Size(114, 23);
			this.selectedFileNameTBLabel.TabIndex = 10;
			this.selectedFileNameTBLabel.Text = "File Name:";
			// 
			// filterChoiceCBLabel
			// 
			this.filterChoiceCBLabel.AutoSize = true;
			this.filterChoiceCBLabel.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.filterChoiceCBLabel.Location = new System.Drawing.Point(4, 448);
			this.filterChoiceCBLabel.Name = "filterChoiceCBLabel";
			this.filterChoiceCBLabel.Size = new System.Drawing.Size(106, 23);
			this.filterChoiceCBLabel.TabIndex = 11;
			this.filterChoiceCBLabel.Text = "File Type:";
			// 
			// btnSelectItemUp
			// 
			this.btnSelectItemUp.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
			this.btnSelectItemUp.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
			this.btnSelectItemUp.Border.Width = 0;
			this.btnSelectItemUp.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Up;
			this.btnSelectItemUp.Location = new System.Drawing.Point(641, 174);
			this.btnSelectItemUp.Name = "btnSelectItemUp";
			this.btnSelectItemUp.Padding = new System.Windows.Forms.Padding(2);
			this.btnSelectItemUp.Size = new System.Drawing.Size(59, 59);
			this.btnSelectItemUp.TabIndex = 13;
			this.btnSelectItemUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSelectItemUp_MouseDown);
			// 
			// btnSelectItemDown
			// 
			this.btnSelectItemDown.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
			this.btnSelectItemDown.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
			this.btnSelectItemDown.Border.Width = 0;
			this.btnSelectItemDown.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Down;
			this.btnSelectItemDown.Location = new System.Drawing.Point(641, 239);
			this.btnSelectItemDown.Name = "btnSelectItemDown";
			this.btnSelectItemDown.Padding = new System.Windows.Forms.Padding(2);
			this.btnSelectItemDown.Size = new System.Drawing.Size(59, 59);
			this.btnSelectItemDown.TabIndex = 14;
			this.btnSelectItemDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSelectItemDown_MouseDown);
			// 
			// btnDone
			// 
			this.btnDone.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
			this.btnDone.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
			this.btnDone.Border.Width = 0;
			this.btnDone.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Check;
			this.btnDone.Location = new System.Drawing.Point(610, 393);
			this.btnDone.Name = "btnDone";
			this.btnDone.Padding = new System.Windows.Forms.Padding(2);
			this.btnDone.ReleasedButtonImageReductionFactor = 0.7;
			this.btnDone.Size = new System.Drawing.Size(90, 90);
			this.btnDone.TabIndex = 15;
			this.btnDone.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDone_MouseDown);
			// 
			// drivesIconsList
			// 
			this.drivesIconsList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("drivesIconsList.ImageStream")));
			this.drivesIconsList.TransparentColor = System.Drawing.Color.Transparent;
			this.drivesIconsList.Images.SetKeyName(0, "0");
			this.drivesIconsList.Images.SetKeyName(1, "1");
			this.drivesIconsList.Images.SetKeyName(2, "2");
			this.drivesIconsList.Images.SetKeyName(3, "3");
			this.drivesIconsList.Images.SetKeyName(4, "4");
			this.drivesIconsList.Images.SetKeyName(5, "5");
			this.drivesIconsList.Images.SetKeyName(6, "6");
			this.drivesIconsList.Images.SetKeyName(7, "7");
			this.drivesIconsList.Images.SetKeyName(8, "8");
			// 
			// btnDirectoryUp
			// 
			this.btnDirectoryUp.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
			this.btnDirectoryUp.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
			this.btnDirectoryUp.Border.Width = 0;
			this.btnDirectoryUp.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Parent_Folder_48x48;
			this.btnDirectoryUp.Location = new System.Drawing.Point(641, 12);
			this.btnDirectoryUp.Name = "btnDirectoryUp";
			this.btnDirectoryUp.Padding = new System.Windows.Forms.Padding(2);
			this.btnDirectoryUp.Size = new System.Drawing.Size(59, 59);
			this.btnDirectoryUp.TabIndex = 14;
			this.btnDirectoryUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDirectoryUp_MouseDown);
			// 
			// btnPreviousDirectory
			// 
			this.btnPreviousDirectory.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
			this.btnPreviousDirectory.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
			this.btnPreviousDirectory.Border.Width = 0;
			this.btnPreviousDirectory.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Undo_48x48;
			this.btnPreviousDirectory.Location = new System.Drawing.Point(571, 12);
			this.btnPreviousDirectory.Name = "btnPreviousDirectory";
			this.btnPreviousDirectory.Padding = new System.Windows.Forms.Padding(2);
			this.btnPreviousDirectory.Size = new System.Drawing.Size(59, 59);
			this.btnPreviousDirectory.TabIndex = 15;
			this.btnPreviousDirectory.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPreviousDirectory_MouseDown);
			// 
			// RCPManageFileDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(724, 541);
			this.Name = "RCPManageFileDialog";
			this.Text = "Open Program ...";
			this.Load += new System.EventHandler(this.RCPManageFileDialog_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.RCPManageFileDialog_KeyUp);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RCPManageFileDialog_FormClosing);
			this.containerPanel.ResumeLayout(false);
			this.containerPanel.PerformLayout();
			this.ResumeLayout(false);

		}
	}
} // End of namespace
