using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ISOCNC.Param;
using RalneVo.Base.AlbatrosOLEInterface;
using Xunit;

namespace Suite.Tests.IsoConfig
{
    /// <summary>019 ISOCNC.Param: the heads grid of the outfit editor with an integer and a hidden column.</summary>
    [Collection("WinForms and registry")]
    public class OutfitHeadsGridTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        static void Touch(Control button)
        {
            var args = new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) };
            typeof(Control).GetMethod("OnMouseDown", Private).Invoke(button, args);
            typeof(Control).GetMethod("OnMouseUp", Private).Invoke(button, args);
        }

        /// <summary>An installation whose System folder holds the language file and module 1's CONFIG folder the outfit files.</summary>
        static string Install()
        {
            string root = IsoConfigTests.Install();
            string config = Path.Combine(root, "Mod.1", "CONFIG");
            Directory.CreateDirectory(config);
            foreach (string file in Directory.GetFiles(IsoConfigTests.Shipped, "ISOCNCGroupsList*.xml"))
                File.Copy(file, Path.Combine(config, Path.GetFileName(file)));
            File.Copy(Path.Combine(IsoConfigTests.Shipped, "ISOCNC.Param.xlng"), Path.Combine(root, "System", "ISOCNC.Param.xlng"));
            return config;
        }

        [Fact]
        public void HeadsWithAnIntegerAndAHiddenColumnAreShownEditedAndKept()
        {
            string config = Install();
            string heads = Path.Combine(config, "ISOCNCGroupsListChanged.xml");
            File.WriteAllText(heads, File.ReadAllText(heads).Replace("</Columns>",
                "<IntCol Witdh=\"80\" Hidden=\"0\"><DetDescr MsgID=\"109\" /><Range MinValue=\"0\" MaxValue=\"100\" /><Values><IntVal>7</IntVal><IntVal>9</IntVal></Values></IntCol>" +
                "<DblCol Witdh=\"80\" Hidden=\"1\"><DetDescr MsgID=\"110\" /><Range MinValue=\"0\" MaxValue=\"100\" /><Values><DblVal>1.5</DblVal><DblVal>2.5</DblVal></Values></DblCol></Columns>"));
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                var par = new ISOOutfitPar();
                using (par)
                {
                    par.LoadDataFromOutfitFiles(new ModuleIndex(1));
                    par.IsTouchScreen = false;
                    object grid = Field<object>(par, "headsDataManager");
                    var view = Field<DataGridView>(grid, "dataGridView");
                    Assert.Equal(9, view.Columns.Count);
                    Touch(Field<Control>(grid, "editButton"));
                    view[6, 0].Value = 12.5;
                    Touch(Field<Control>(grid, "applyButton"));
                    Assert.Equal(12.5, par.Heads[1].Delta);
                    Dialog dialog = par.HeadsGroups["10000"].SubGroups["10001"].GetDialog();
                    Assert.Equal(new object[] { 7, 9, 1.5, 2.5 }, new[] { dialog.ColumnList[8].GetValue(0), dialog.ColumnList[8].GetValue(1), dialog.ColumnList[9].GetValue(0), dialog.ColumnList[9].GetValue(1) });
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    
        [Fact]
        public void PasteIsOfferedOnlyOnceSomethingWasCopied()
        {
            Install();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                using (var par = new ISOOutfitPar())
                {
                    par.LoadDataFromOutfitFiles(new ModuleIndex(1));
                    par.ReadOnly = true;
                    par.ReadOnly = false;
                    Assert.False(Field<Control>(Field<object>(par, "toolsDataManager"), "btnDown").Enabled);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
