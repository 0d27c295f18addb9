using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LangManager;
using Xunit;

namespace Suite.Tests.SmallPrograms
{
    /// <summary>040 LangManager: the message-file editor its Program starts.</summary>
    [Collection("WinForms and registry")]
    public class LangManagerTests
    {
        const string File1 = "<tpalanguage><language longName=\"English\" ISOName=\"ENG\" code=\"0x09\">" +
            "<message MsgID=\"1\">Open</message><message MsgID=\"2\">Save file</message><message MsgID=\"3\">Save all</message></language>" +
            "<language longName=\"Italiano\" ISOName=\"ITA\" code=\"0x10\"><message MsgID=\"1\">Apri</message></language></tpalanguage>";

        static string NewFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "p1_" + Guid.NewGuid().ToString("N") + ".xmlng");
            File.WriteAllText(file, File1);
            return file;
        }

        [Fact]
        public void AMessageFileIsLoadedARowFoundAndEditedAndSaved()
        {
            string file = NewFile();
            using (FormMain form = new FormMain(file))
            {
                DataGridView grid = form.Grid;
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(new[] { "ID", "English", "Italiano" }, new[] { grid.Columns[0].Name, grid.Columns[1].Name, grid.Columns[2].Name });
                Assert.Null(grid.Rows[1].Cells[2].Value);

                Assert.True(form.Find(new FindNextEventArgs("save", true, false)));
                Assert.Equal(1, grid.CurrentCell.RowIndex);
                grid.CurrentCell.Value = "Store file";
                grid.Rows[1].Cells[2].Value = "Salva file";
                form.SaveFile(file);
            }
            XmlDocument saved = new XmlDocument();
            saved.Load(file);
            Assert.Equal("Store file", saved.SelectSingleNode("//language[@ISOName='ENG']/message[@MsgID='2']").InnerText);
            Assert.Equal("Save all", saved.SelectSingleNode("//language[@ISOName='ENG']/message[@MsgID='3']").InnerText);
            Assert.Equal("Salva file", saved.SelectSingleNode("//language[@ISOName='ITA']/message[@MsgID='2']").InnerText);
            Assert.Null(saved.SelectSingleNode("//language[@ISOName='ITA']/message[@MsgID='3']"));
            File.Delete(file);
        }

        [Fact]
        public void FindGoesOnFromTheCurrentCellInItsDirectionAndHonoursCase()
        {
            string file = NewFile();
            using (FormMain form = new FormMain(file))
            {
                DataGridView grid = form.Grid;
                Assert.True(form.Find(new FindNextEventArgs("Save", true, true)));
                Assert.Equal(1, grid.CurrentCell.RowIndex);
                Assert.True(form.Find(new FindNextEventArgs("Save", true, true)));
                Assert.Equal(2, grid.CurrentCell.RowIndex);
                Assert.False(form.Find(new FindNextEventArgs("Save", true, true)));
                Assert.True(form.Find(new FindNextEventArgs("Save", false, true)));
                Assert.Equal(1, grid.CurrentCell.RowIndex);
                Assert.False(form.Find(new FindNextEventArgs("SAVE", true, true)));
                Assert.False(form.Find(new FindNextEventArgs("nothing", false, false)));
            }
            File.Delete(file);
        }
    }
}
