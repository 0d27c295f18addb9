using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using RalneVo.ClassLibraries;
using Xunit;

namespace Suite.Tests.ClassLibraries
{
    public class TpaLanguageTests : IDisposable
    {
        private const string File =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<tpalanguage>\r\n" +
            "<language longName=\"Italian\" ISOName=\"ITA\" code=\"0x10\">\r\n" +
            "<message MsgID=\"28\">Impostazioni</message><message MsgID=\"1000\">Macchina</message>\r\n</language>\r\n" +
            "<language longName=\"English (United Kingdom)\" ISOName=\"ENG\" code=\"0x09\">\r\n" +
            "<message MsgID=\"28\">Settings</message><message MsgID=\"1000\">Machine</message><message MsgID=\"36\">Fixed folder</message>\r\n</language>\r\n" +
            "</tpalanguage>\r\n";

        private readonly string path = Path.Combine(Path.GetTempPath(), "lang" + Guid.NewGuid().ToString("N") + ".xmlng");
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

        public TpaLanguageTests()
        {
            System.IO.File.WriteAllText(path, File);
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentUICulture = culture;
            System.IO.File.Delete(path);
        }

        private TpaLanguage Open(string cultureName)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureName);
            TpaLanguage language = new TpaLanguage();
            language.OpenRead(path);
            return language;
        }

        [Fact]
        public void AMessageIsReadByNumberInTheLanguageOfTheUserInterface()
        {
            Assert.Equal("Machine", Open("en-US").GetMessage(1000));
            Assert.Equal("Macchina", Open("it-IT").GetMessage(1000));
            // No language of the file fits: the first one serves.
            Assert.Equal("Macchina", Open("ja-JP").GetMessage(1000));
        }

        [Fact]
        public void AMissingMessageAnswersTheMarkerCallersFallBackOn()
        {
            Assert.Equal("<MessageID=77", Open("en-GB").GetMessage(77));
        }

        [Fact]
        public void AFormsKeyTextsBecomeItsMessagesOrTheTextAfterTheKey()
        {
            PrinefenLanguage language = new PrinefenLanguage();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-GB");
            language.OpenRead(path);
            using (Form form = new Form { Text = "!28Settaggi" })
            {
                GroupBox group = new GroupBox { Text = "!30Cartella" };
                RadioButton fixedFolder = new RadioButton { Text = "!36" };
                Label plain = new Label { Text = "Path" };
                group.Controls.Add(fixedFolder);
                form.Controls.Add(group);
                form.Controls.Add(plain);

                language.ApplyMessagesToForm(form);

                Assert.Equal("Settings", form.Text);
                Assert.Equal("Cartella", group.Text);
                Assert.Equal("Fixed folder", fixedFolder.Text);
                Assert.Equal("Path", plain.Text);
            }
        }

        [Fact]
        public void ToolbarCaptionsWithKeysBecomeMessages()
        {
            TpaLanguage language = Open("en-GB");
            UltraToolbarsManager toolbars = new UltraToolbarsManager(null);
            ButtonTool start = new ButtonTool("ctxStart");
            start.SharedProps.Caption = "!1000";
            toolbars.Tools.AddRange(new ToolBase[] { start });

            language.ApplyMessagesToUltraToolbar(toolbars);

            Assert.Equal("Machine", start.SharedProps.Caption);
        }

        [Fact]
        public void AMessageSetAfterOpenWriteIsWrittenToTheFileOnClose()
        {
            TpaLanguage language = Open("en-GB");
            language.OpenWrite(path);
            language.SetMessage(77, "Default text");
            language.SetMessage(28, "Options");
            language.Close();

            Assert.Equal("Default text", language.GetMessage(77));
            TpaLanguage reread = Open("en-GB");
            Assert.Equal("Default text", reread.GetMessage(77));
            Assert.Equal("Options", reread.GetMessage(28));
            Assert.Equal("Impostazioni", Open("it-IT").GetMessage(28));
        }

        [Fact]
        public void AMissingFileThrowsFileNotFound()
        {
            Assert.Throws<FileNotFoundException>(() => new TpaLanguage().OpenRead(path + ".none"));
        }
    }
}
