/*
 * Dialog that picks the interface language from the .lang files in the language folder and edits
 * the single-character continue and execute symbols. The constructor fills the list and boxes from
 * Localisation and from the BarCode section of MainWindow.TPAini, writing defaults for missing
 * symbols. Save pushes the choices into the INI file, Localisation and the static
 * MainWindow.symbolCon and symbolExe fields.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Barcode4._2
{
    public partial class MainConfigWindow : Form
    {
        public MainConfigWindow()
        {
            InitializeComponent();
            // Logging first also makes sure MainWindow.TPAini exists, because building the Logger
            // creates it when null; the symbol reads below rely on that.
            Logger.Log("Open Lang Config Window", Logger.Level.Info);
            ReloadLang();

            string path;
            if (Localisation.GetLangPath() != null)
            {
                path = Localisation.GetLangPath();
            }
            else
            {
                path = "C:\\WdFlash\\bin\\Lang\\";
            }

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            String[] files = Directory.GetFiles(path, "*.lang");

            if (files != null)
            {
                foreach (String file in files)
                {
                    // Keeps the text after the last backslash and drops the extension, so
                    // "C:\WdFlash\bin\Lang\English.lang" is listed as "English"; a file named just
                    // ".lang" gives an empty name and is skipped.
                    String[] arr = file.Split('\\');
                    String res = arr[arr.Length - 1];

                    if (res.EndsWith(".lang"))
                    {
                        res = res.Substring(0, res.LastIndexOf(".lang"));
                    }
                    if (!res.Equals(""))
                        listBoxLang.Items.Add(res);
                }

                // IndexOf returns -1 when the primary language has no file, which leaves nothing
                // selected; Save then keeps the current language.
                listBoxLang.SelectedIndex = listBoxLang.Items.IndexOf(Localisation.GetInstance().GetPrimaryLanguage());
            }

            string symbolCon;
            string symbolExe;
            if ((symbolCon = MainWindow.TPAini.GetValue("BarCode", "SymbolCon")) == null)
            {
                MainWindow.TPAini.SetValue("BarCode", "SymbolCon", symbolCon = "$");
            }
            if ((symbolExe = MainWindow.TPAini.GetValue("BarCode", "SymbolExe")) == null)
            {
                MainWindow.TPAini.SetValue("BarCode", "SymbolExe", symbolExe = "%");
            }

            // Only the first character is used. The stored value is never empty here, because an
            // empty entry reads as null and gets the default.
            boxContinue.Text = symbolCon.Substring(0, 1);
            boxExecute.Text = symbolExe.Substring(0, 1);

            MainWindow.symbolCon = symbolCon.Substring(0, 1);
            MainWindow.symbolExe = symbolExe.Substring(0, 1);
        }

        public void ReloadLang()
        {
            this.Text = Localisation.GetLoc("langConfWindowTop");
            labelLang.Text = Localisation.GetLoc("labelConfLang");
            buttonSave.Text = Localisation.GetLoc("configButtonSave");
            buttonClose.Text = Localisation.GetLoc("configButtonClose");
            labelContinue.Text = Localisation.GetLoc("configLabelContinue");
            labelExecute.Text = Localisation.GetLoc("configLabelExecute");
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            Logger.Log("Save Lang Config Window", Logger.Level.Info);
            if (listBoxLang.SelectedIndex >= 0)
            {
                // Localisation is reloaded first so that ReloadLang picks up the new texts for
                // this window.
                Localisation.GetInstance().Reload(listBoxLang.GetItemText(listBoxLang.Items[listBoxLang.SelectedIndex]));
                ReloadLang();

                MainWindow.TPAini.SetValue("BarCode", "PrimaryLang", listBoxLang.GetItemText(listBoxLang.Items[listBoxLang.SelectedIndex]));
            }

            // Symbols are stored only when both boxes are non-empty, and only their first
            // characters: typing "##" stores "#".
            if (boxContinue.Text.Length > 0 && boxExecute.Text.Length > 0)
            {
                string symbolCon = boxContinue.Text.Substring(0, 1);
                string symbolExe = boxExecute.Text.Substring(0, 1);

                MainWindow.TPAini.SetValue("BarCode", "SymbolCon", symbolCon);
                MainWindow.TPAini.SetValue("BarCode", "SymbolExe", symbolExe);

                MainWindow.symbolCon = symbolCon;
                MainWindow.symbolExe = symbolExe;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Logger.Log("Close Lang Config Window", Logger.Level.Info);
            Close();
        }

    }
}
