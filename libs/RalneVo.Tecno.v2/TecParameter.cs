// The suite's technology library (RalneVo.Tecno.v2): the technological parameters of the plant,
// read from and saved to the technology folder of the installation. Only the members the suite's
// files use.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using RalneVo.ClassLibraries;

namespace RalneVo.Tecno.v2
{
    /// <summary>
    /// The machine and corrector parameters, kept in TecParameter.xml in the technology folder
    /// (RalbeNia.GetDirTecno()). Every record is an element named after its field; its numbers are
    /// attributes in invariant culture (number arrays joined by ';'), and every entry of a record
    /// array is one child element, in index order, e.g.
    /// &lt;TecParameter&gt;&lt;ParMachine&gt;&lt;Fields YField="0"&gt;&lt;NField OffSetX="10" OffSetY="0"
    /// FieldKind="1" /&gt;…&lt;/Fields&gt;&lt;ParHead Offs0X="…" /&gt;…&lt;/ParMachine&gt;&lt;ParCorrector&gt;…
    /// A value missing from the file keeps its current value; a record array holds as many entries
    /// as the file has elements.
    /// </summary>
    public class TecParameter
    {
        private const string FILENAME = "TecParameter.xml";

        public ParMachineStruct[] ParMachine;
        public ParCorrectorStruct[] ParCorrector;
        public ParGeneralStruct ParGeneral;

        public TecParameter()
        {
            ParMachine = new ParMachineStruct[0];
            ParCorrector = new ParCorrectorStruct[0];
        }

        /// <summary>
        /// Zero-based: 0 is the first machine.
        /// </summary>
        public ParMachineStruct GetParMachine(int index)
        {
            return ParMachine[index];
        }

        public ParCorrectorStruct GetParCorrector(int index)
        {
            return ParCorrector[index];
        }

        /// <summary>
        /// Returns false, keeping the values held, when the file does not exist; a malformed file
        /// throws.
        /// </summary>
        public bool Load()
        {
            string file = FilePath();
            if (!File.Exists(file))
            {
                return false;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            ReadRecord(doc.DocumentElement, this);
            return true;
        }

        /// <summary>
        /// Writes the file and steps the progressive parameter of prinefen.ini, which tells the
        /// other programs that the technology changed.
        /// </summary>
        public bool Save()
        {
            Directory.CreateDirectory(RalbeNia.GetDirTecno());
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(FilePath(), settings))
            {
                writer.WriteStartDocument();
                WriteRecord(writer, "TecParameter", this);
                writer.WriteEndDocument();
            }
            RalbeNia.PutProgParameter(RalbeNia.GetProgParameter() + 1);
            return true;
        }

        private static string FilePath()
        {
            return (RalbeNia.GetDirTecno() + "\\" + FILENAME).Replace("\\\\", "\\");
        }

        private static bool IsValue(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(double[]);
        }

        private static FieldInfo[] FieldsOf(object record)
        {
            return record.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
        }

        /// <summary>
        /// Fills the fields of record (a class, or a boxed struct) from element and returns it.
        /// </summary>
        private static object ReadRecord(XmlElement element, object record)
        {
            foreach (FieldInfo field in FieldsOf(record))
            {
                Type type = field.FieldType;
                if (IsValue(type))
                {
                    XmlAttribute attribute = element.Attributes[field.Name];
                    if (attribute != null)
                    {
                        field.SetValue(record, FromText(attribute.Value, type));
                    }
                }
                else if (type.IsArray)
                {
                    Type itemType = type.GetElementType();
                    XmlNodeList items = element.SelectNodes(field.Name);
                    Array array = Array.CreateInstance(itemType, items.Count);
                    for (int i = 0; i < items.Count; i++)
                    {
                        array.SetValue(ReadRecord((XmlElement)items[i], Activator.CreateInstance(itemType)), i);
                    }
                    field.SetValue(record, array);
                }
                else if (element[field.Name] != null)
                {
                    field.SetValue(record, ReadRecord(element[field.Name], field.GetValue(record)));
                }
            }
            return record;
        }

        private static void WriteRecord(XmlWriter writer, string name, object record)
        {
            writer.WriteStartElement(name);
            // Attributes must come before the child elements.
            foreach (FieldInfo field in FieldsOf(record))
            {
                if (IsValue(field.FieldType) && field.GetValue(record) != null)
                {
                    writer.WriteAttributeString(field.Name, ToText(field.GetValue(record)));
                }
            }
            foreach (FieldInfo field in FieldsOf(record))
            {
                object value = field.GetValue(record);
                if (IsValue(field.FieldType) || value == null)
                {
                    continue;
                }
                if (field.FieldType.IsArray)
                {
                    foreach (object item in (Array)value)
                    {
                        WriteRecord(writer, field.Name, item);
                    }
                }
                else
                {
                    WriteRecord(writer, field.Name, value);
                }
            }
            writer.WriteEndElement();
        }

        private static object FromText(string text, Type type)
        {
            if (type == typeof(double[]))
            {
                string[] parts = text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                double[] values = new double[parts.Length];
                for (int i = 0; i < parts.Length; i++)
                {
                    values[i] = double.Parse(parts[i], CultureInfo.InvariantCulture);
                }
                return values;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, int.Parse(text, CultureInfo.InvariantCulture));
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static string ToText(object value)
        {
            double[] values = value as double[];
            if (values != null)
            {
                string[] parts = new string[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    parts[i] = values[i].ToString("R", CultureInfo.InvariantCulture);
                }
                return string.Join(";", parts);
            }
            if (value is double)
            {
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            }
            if (value is Enum)
            {
                return Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
