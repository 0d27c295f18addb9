/*
 * Handles three window events of the nesting settings form: on close it empties both grids and the
 * property list, side bar clicks switch the tab, and the help button opens a topic. The tab comes
 * from the clicked item's Tag, and sideBar1.Tag keeps the selected button's name.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;

using Microsoft.Win32;
using XmlNodes = System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, RalneVo.CadEditControl.v2.XmlChildValueItem>>;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo {
	/// <summary>Form 设置排版信息 frmSetNesting
	/// </summary>
	public partial class frmSetNesting: Form {
		#region 窗口事件
		/// <summary>窗口退出事件
		/// </summary>
		private void frmSetNesting_FormClosing(object sender, FormClosingEventArgs e) {
			dataEdge.RowCount= 0;
			dataSType.RowCount= 0;
			propCut.Clear();
			superTooltip1.Dispose();
		}
		/// <summary>点击时间发生事件
		/// </summary>
		private void sideBar1_ItemClick(object sender, EventArgs e) {
			// Ignores clicks until loading finishes and while mIsInEvent is set.
			if(!isLoad|| mIsInEvent) {
				return;
			}
			string tabName= string.Empty;
			if(sender.GetType().Name== "SideBarPanelItem") {
				SideBarPanelItem sbi= (SideBarPanelItem)sender;
				tabName= sbi.Tag.ToString();
				sideBar1.Tag= sbi.SubItems[0].Name;
				// A panel click also raises its first sub item's click.
				sbi.SubItems[0].RaiseClick();
			} else if(sender.GetType().Name== "ButtonItem") {
				ButtonItem btn= (ButtonItem)sender;
				tabName= btn.Tag.ToString();
				sideBar1.Tag= btn.Name;
			} else {
				return;
			}
			this.tabControl1.SelectedTab= this.tabControl1.Tabs[tabName];
		}
		/// <summary>帮助 F1
		/// </summary>
		private void frmSetNesting_HelpButtonClicked(object sender, CancelEventArgs e) {
			if(!File.Exists(CommonSet.sz_LanleRioNtHelp)) {
				return;
			}
			// The topic id starts from the form Tag, so a Tag of "12" gives 12, and 0 otherwise.
			int tag= this.Tag!= null&& !string.IsNullOrEmpty(this.Tag.ToString())? CadType.CastToInt(this.Tag.ToString(), 0): 0;
			if(!string.IsNullOrEmpty(tabControl1.SelectedTab.Tooltip)) {
				// A numeric Tooltip on the selected tab overrides the form's id.
				tag= CadType.CastToInt(tabControl1.SelectedTab.Tooltip, tag);
			}
			if(tag> 0) {
				System.Diagnostics.Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioNtHelp+ "#"+ tag.ToString(), "Debug");
				try {
					Help.ShowHelp(this, CommonSet.sz_LanleRioNtHelp, HelpNavigator.TopicId, tag.ToString());
				} catch {
				}
			}
			// Cancelling keeps WinForms from entering its own help cursor mode.
			e.Cancel= true;
		}
		#endregion
	}

}
