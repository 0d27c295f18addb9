using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

namespace GlobVarBackup
{
    /// <summary>
    /// Backs up the global variables of every module of the NC supervisor (simple variables,
    /// vectors and matrices) to an XML file, and writes them back from it:
    /// &lt;GlobVarBackup&gt;&lt;Module Index="0"&gt;&lt;Var Name=".." Row="0" Col="0" Type="1"&gt;value... (Type: the AlbyVar.DataType number)
    /// The file is GlobVarBackup.xml beside the program unless BackupFile names another.
    /// </summary>
    static class BackupRestore
    {
        private static AlbyApplication albatros;

        public static string BackupFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GlobVarBackup.xml");

        /// <summary>
        /// Connects to the running supervisor; null when it cannot be reached.
        /// </summary>
        public static object StartAlbatros()
        {
            try
            {
                albatros = new AlbyApplication();
            }
            catch (Exception)
            {
                albatros = null;
            }
            return albatros;
        }

        /// <summary>
        /// Writes every global variable to BackupFile. With showResult the outcome is shown in a box.
        /// </summary>
        public static bool BackupAllValues(bool showResult)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                XmlElement root = document.CreateElement("GlobVarBackup");
                document.AppendChild(root);
                foreach (AlbyModule module in albatros.Configuration.Modules)
                {
                    XmlElement moduleNode = document.CreateElement("Module");
                    moduleNode.SetAttribute("Index", module.Index.ToString(CultureInfo.InvariantCulture));
                    root.AppendChild(moduleNode);
                    foreach (AlbyVar variable in module.GlobalVariables)
                    {
                        AlbySimpleVariable simple = variable as AlbySimpleVariable;
                        AlbyVector vector = variable as AlbyVector;
                        AlbyMatrix matrix = variable as AlbyMatrix;
                        if (simple != null)
                            AddValue(moduleNode, variable.Name, 0, 0, simple.Type, simple.Value);
                        else if (vector != null)
                            for (ushort row = 0; row < vector.RowsCount; row++)
                                AddValue(moduleNode, variable.Name, row, 0, vector.Type, vector[row].Value);
                        else if (matrix != null)
                            for (ushort row = 0; row < matrix.RowsCount; row++)
                                for (ushort col = 0; col < matrix.ColumnsCount; col++)
                                    AddValue(moduleNode, variable.Name, row, col, matrix.ColumnInfos[col].Type, matrix[row, col]);
                    }
                }
                document.Save(BackupFile);
            }
            catch (Exception e)
            {
                if (showResult)
                    MessageBox.Show(e.Message, "GlobVarBackup");
                return false;
            }
            if (showResult)
                MessageBox.Show("Backup: " + BackupFile, "GlobVarBackup");
            return true;
        }

        /// <summary>
        /// Writes back every value of BackupFile to the variable it came from.
        /// </summary>
        public static bool RestoreAllValues()
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(BackupFile);
                foreach (XmlElement moduleNode in document.DocumentElement.SelectNodes("Module"))
                {
                    AlbyModule module = albatros.Configuration.Modules[ushort.Parse(moduleNode.GetAttribute("Index"), CultureInfo.InvariantCulture)];
                    foreach (XmlElement node in moduleNode.SelectNodes("Var"))
                    {
                        AlbyVar variable = module.GlobalVariables[node.GetAttribute("Name")];
                        ushort row = ushort.Parse(node.GetAttribute("Row"), CultureInfo.InvariantCulture);
                        ushort col = ushort.Parse(node.GetAttribute("Col"), CultureInfo.InvariantCulture);
                        object value = ToValue((AlbyVar.DataType)int.Parse(node.GetAttribute("Type"), CultureInfo.InvariantCulture), node.InnerText);
                        if (variable is AlbySimpleVariable)
                            ((AlbySimpleVariable)variable).Value = value;
                        else if (variable is AlbyVector)
                            ((AlbyVector)variable)[row].Value = value;
                        else if (variable is AlbyMatrix)
                            ((AlbyMatrix)variable)[row, col] = value;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void AddValue(XmlElement moduleNode, string name, int row, int col, AlbyVar.DataType type, object value)
        {
            XmlElement node = moduleNode.OwnerDocument.CreateElement("Var");
            node.SetAttribute("Name", name);
            node.SetAttribute("Row", row.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("Col", col.ToString(CultureInfo.InvariantCulture));
            node.SetAttribute("Type", ((int)type).ToString(CultureInfo.InvariantCulture));
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (text.Length > 0)
                node.InnerText = text;
            moduleNode.AppendChild(node);
        }

        private static object ToValue(AlbyVar.DataType type, string text)
        {
            switch (type)
            {
                case AlbyVar.DataType.Char: return Convert.ToChar(text, CultureInfo.InvariantCulture);
                case AlbyVar.DataType.Integer: return int.Parse(text, CultureInfo.InvariantCulture);
                case AlbyVar.DataType.Float: return float.Parse(text, CultureInfo.InvariantCulture);
                case AlbyVar.DataType.Double: return double.Parse(text, CultureInfo.InvariantCulture);
                default: return text;
            }
        }
    }
}
