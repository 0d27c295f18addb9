using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.WSC
{
    using RalneVo.WSC.v2;
    using RalneVo.WscSettings.v2;

    /// <summary>The options and user tools dialogs of the list manager's main window.</summary>
    public class OptionsTests
    {
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        private static void UserToolsJob()
        {
            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                Tools form = new Tools(board);
                form.Show();
                ListBox list = Field<ListBox>(form, "toolList");
                list.Items.Add(new Tool { text = "Editor", command = "ed", key = "0" });
                list.Items.Add(new Tool { text = "Viewer", command = "view", key = "1" });
                list.SelectedIndex = 1;
                Click(form, "moveUp_Click");
                Click(form, "ok_Click");

                Settings saved = new Settings();
                saved.Load(CncBoard.OptionsFile);
                List<string> order = new List<string>();
                foreach (Tool t in saved.ToolsList)
                    order.Add(t.text + "/" + t.key);
                WscDomain.Set("saved", string.Join(",", order));
            }
        }

        [Fact]
        public void UserToolAddedAndMovedUpIsSavedInItsOrder()
        {
            WscDomain.Run(UserToolsJob, d => Assert.Equal("Viewer/0,Editor/1", (string)d.GetData("saved")));
        }

        private static void OptionsJob()
        {
            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                bool before = board.CncBoardSettings.LockFiles;
                using (SettingsForm form = new SettingsForm(board))
                {
                    form.Show();
                    Field<CheckBox>(form, "chkLockPrograms").Checked = !before;
                    Click(form, "ok_Click");
                }
                board.SaveOptions();
                Settings saved = new Settings();
                saved.Load(CncBoard.OptionsFile);
                WscDomain.Set("changed", saved.LockFiles == !before);
            }
        }

        [Fact]
        public void OptionChangedInTheOptionsDialogIsSaved()
        {
            WscDomain.Run(OptionsJob, d => Assert.True((bool)d.GetData("changed")));
        }
        private static void ManufacturerJob()
        {
            Settings options = new Settings();
            options.EnabledManufacturerWindow = true;
            options.Save(CncBoard.OptionsFile);
            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                WscDomain.Set("page", board.IsManufacturerOpen);
            }
        }

        [Fact]
        public void ManufacturerPageIsATabWhenTheOptionsAskForIt()
        {
            WscDomain.Run(ManufacturerJob, d => Assert.True((bool)d.GetData("page")));
        }
    }
}
