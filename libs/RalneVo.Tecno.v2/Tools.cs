// The suite's technology library (RalneVo.Tecno.v2): the tool data base, the outfits (which tool
// sits in which position of which head) and the manager that loads them with the parameters.
// Only the members the suite's files use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using RalneVo.ClassLibraries;

namespace RalneVo.Tecno.v2
{
    /// <summary>
    /// Kind of an electro-spindle (the callers' names; one value each).
    /// </summary>
    public enum ElectroSpindleType
    {
        Elettromandrino = 0,
        ProtectiveCorrector,
        inclined,
        Universal,
        Ubx,
        TipoMoto_Universale,
        TipoMoto_Terzo_ASSI,
        Manuale,
        Manual,
        Iso
    }

    /// <summary>
    /// One named value of a tool: a number, a text or, for values per cutting edge, a double[].
    /// </summary>
    public class ToolField
    {
        public string Name;
        public object Value;

        public ToolField(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }

    /// <summary>
    /// A tool of the data base: its name (Key), its unit and its fields by name (case-insensitive);
    /// an unknown field reads as 0.
    /// </summary>
    public class Tool
    {
        public string Key = "";
        public string UnitName = "";
        private readonly Dictionary<string, ToolField> _fields = new Dictionary<string, ToolField>(StringComparer.OrdinalIgnoreCase);

        public ToolField this[string name]
        {
            get
            {
                ToolField field;
                return _fields.TryGetValue(name, out field) ? field : new ToolField(name, 0.0);
            }
            set { _fields[name] = value; }
        }

        public double Diameter
        {
            get { return First(this["diameter"].Value); }
        }

        public double Length
        {
            get { return First(this["toolLength"].Value); }
        }

        private static double First(object value)
        {
            double[] values = value as double[];
            return values != null ? (values.Length > 0 ? values[0] : 0) : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return Key;
        }
    }

    /// <summary>
    /// The tool data base, kept in Tools.xml in the technology folder:
    /// &lt;Tools&gt;&lt;Tool Key="D10" UnitName="…"&gt;&lt;Field Name="ToolID" Value="1001" /&gt;
    /// &lt;Field Name="diameter" Values="10;10" /&gt;…&lt;/Tool&gt;&lt;/Tools&gt; (invariant numbers;
    /// Values is a list joined by ';'). The name and layout are this project's.
    /// </summary>
    public class DBTools
    {
        public const string FILENAME = "Tools.xml";
        public List<Tool> Tools = new List<Tool>();

        /// <summary>
        /// The tools by name, as the bench manager hands them to its scripts.
        /// </summary>
        public Hashtable ToHashtable()
        {
            Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
            foreach (Tool t in Tools)
            {
                hash[t.Key] = t;
            }
            return hash;
        }

        public Tool GetTool(string key)
        {
            return Tools.Find(t => string.Compare(t.Key, key, true) == 0);
        }

        public bool Load()
        {
            Tools.Clear();
            XmlElement root = TecnoFile.Read(FILENAME);
            if (root == null)
            {
                return false;
            }
            foreach (XmlElement e in root.SelectNodes("Tool"))
            {
                Tool tool = new Tool();
                tool.Key = e.GetAttribute("Key");
                tool.UnitName = e.GetAttribute("UnitName");
                foreach (XmlElement f in e.SelectNodes("Field"))
                {
                    string name = f.GetAttribute("Name");
                    if (f.HasAttribute("Values"))
                    {
                        string[] parts = f.GetAttribute("Values").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        tool[name] = new ToolField(name, Array.ConvertAll(parts, p => double.Parse(p, CultureInfo.InvariantCulture)));
                    }
                    else
                    {
                        string text = f.GetAttribute("Value");
                        double number;
                        bool isNumber = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
                        tool[name] = new ToolField(name, isNumber ? (object)number : text);
                    }
                }
                Tools.Add(tool);
            }
            return true;
        }
    }

    /// <summary>
    /// One outfit: the tool name in each position of each head (zero-based).
    /// </summary>
    public class Outfit
    {
        public int Number;
        public readonly Dictionary<int, Dictionary<int, string>> Heads = new Dictionary<int, Dictionary<int, string>>();

        public string GetToolName(int head, int position)
        {
            Dictionary<int, string> positions;
            string name;
            return Heads.TryGetValue(head, out positions) && positions.TryGetValue(position, out name) ? name : "";
        }

        public void SetToolName(int head, int position, string name)
        {
            if (!Heads.ContainsKey(head))
            {
                Heads[head] = new Dictionary<int, string>();
            }
            Heads[head][position] = name;
        }
    }

    /// <summary>
    /// The outfits by number, kept in Outfits.xml in the technology folder:
    /// &lt;Outfits&gt;&lt;Outfit Number="1"&gt;&lt;Position Head="0" Index="0" Tool="D10" /&gt;…
    /// (zero-based head and position). The name and layout are this project's. An outfit that
    /// is not there reads as an empty one.
    /// </summary>
    public class OutfitCollection
    {
        public const string FILENAME = "Outfits.xml";
        private readonly Dictionary<short, Outfit> _outfits = new Dictionary<short, Outfit>();

        public Outfit this[short number]
        {
            get
            {
                Outfit outfit;
                if (!_outfits.TryGetValue(number, out outfit))
                {
                    outfit = new Outfit();
                    outfit.Number = number;
                    _outfits[number] = outfit;
                }
                return outfit;
            }
        }

        public int Count
        {
            get { return _outfits.Count; }
        }

        public bool Load()
        {
            _outfits.Clear();
            XmlElement root = TecnoFile.Read(FILENAME);
            if (root == null)
            {
                return false;
            }
            foreach (XmlElement e in root.SelectNodes("Outfit"))
            {
                Outfit outfit = this[short.Parse(e.GetAttribute("Number"), CultureInfo.InvariantCulture)];
                foreach (XmlElement p in e.SelectNodes("Position"))
                {
                    outfit.SetToolName(int.Parse(p.GetAttribute("Head"), CultureInfo.InvariantCulture),
                        int.Parse(p.GetAttribute("Index"), CultureInfo.InvariantCulture), p.GetAttribute("Tool"));
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Loads the technology of the plant (parameters, tools, outfits) and answers tool queries.
    /// </summary>
    public class TecnoManager
    {
        public TecParameter TechnologicalParameter = new TecParameter();
        public DBTools Tools = new DBTools();
        public OutfitCollection Outfits = new OutfitCollection();

        /// <summary>
        /// Reads the three files; false when the parameters are missing. The number names the
        /// outfit in use.
        /// </summary>
        public bool LoadTecno(int outfit)
        {
            _outfit = (short)outfit;
            Tools.Load();
            Outfits.Load();
            return TechnologicalParameter.Load();
        }

        private short _outfit;

        /// <summary>
        /// The tool in position tool (one-based) of head head (one-based) of the outfit in use;
        /// null when none.
        /// </summary>
        public Tool GetTool(int machine, int head, int tool)
        {
            return Tools.GetTool(Outfits[_outfit].GetToolName(head - 1, tool - 1));
        }
    }

    internal static class TecnoFile
    {
        internal static XmlElement Read(string name)
        {
            string file = (RalbeNia.GetDirTecno() + "\\" + name).Replace("\\\\", "\\");
            if (!File.Exists(file))
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(file);
            return doc.DocumentElement;
        }
    }
}
