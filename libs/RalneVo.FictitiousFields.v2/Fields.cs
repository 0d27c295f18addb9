// The suite's fictitious-fields library (RalneVo.FictitiousFields.v2): work fields of the bench
// defined by the user on top of the machine's real fields. Only the members the suite's files use.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using RalneVo.ClassLibraries;

namespace RalneVo.FictitiousFields.v2
{
    /// <summary>
    /// One fictitious field: its name, the real field it stands on (an ExeField name such as
    /// "N_Field"), the value the controller receives and its offsets from that field.
    /// </summary>
    public class FieldsData
    {
        public string Name = "";
        public string SimilFields = "";
        public int Value;
        public double OffsetX;
        public double OffsetY;
        public double OffsetZ;
        public bool MirrorField;
        public bool PullingReferences;
        public bool RealReferences;

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The fictitious fields of the plant, kept in FictitiousFields.xml in the technology folder
    /// (RalbeNia.GetDirTecno()): one element &lt;Field Name="…" SimilFields="N_Field" Value="101"
    /// OffsetX="…" OffsetY="…" OffsetZ="…" MirrorField="0" PullingReferences="0" RealReferences="0" /&gt;
    /// a field, numbers in invariant culture, flags 0/1. The file's name and layout are this
    /// project's.
    /// </summary>
    public class Fields
    {
        public const string FILENAME = "FictitiousFields.xml";

        public List<FieldsData> FictitiousFields = new List<FieldsData>();
        private string _name = "";

        public static string FilePath()
        {
            return (RalbeNia.GetDirTecno() + "\\" + FILENAME).Replace("\\\\", "\\");
        }

        /// <summary>
        /// Names the shared copy of the fields (the controller's module and channel).
        /// </summary>
        public void SetName(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Reads the file; no file means no fictitious fields.
        /// </summary>
        public bool LoadFields()
        {
            FictitiousFields.Clear();
            string file = FilePath();
            if (!File.Exists(file))
            {
                return false;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Field"))
            {
                FieldsData f = new FieldsData();
                f.Name = e.GetAttribute("Name");
                f.SimilFields = e.GetAttribute("SimilFields");
                f.Value = (int)Number(e, "Value");
                f.OffsetX = Number(e, "OffsetX");
                f.OffsetY = Number(e, "OffsetY");
                f.OffsetZ = Number(e, "OffsetZ");
                f.MirrorField = Number(e, "MirrorField") != 0;
                f.PullingReferences = Number(e, "PullingReferences") != 0;
                f.RealReferences = Number(e, "RealReferences") != 0;
                FictitiousFields.Add(f);
            }
            return true;
        }

        public FieldsData GetFictitiusField(string name)
        {
            foreach (FieldsData f in FictitiousFields)
            {
                if (string.Compare(f.Name, name, true) == 0)
                {
                    return f;
                }
            }
            return null;
        }

        private static double Number(XmlElement e, string name)
        {
            string text = e.GetAttribute(name);
            return text == "" ? 0 : double.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
