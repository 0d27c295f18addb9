using System.Collections.Generic;
using RalneVo.CadLibrary.v2;

namespace RalneVo.ToDxfLibrary
{
    /// <summary>
    /// One row of a work grid of the DXF import settings: its cell values (prefix, name,
    /// description, id ... in the grid's column order) and, for a work, its parameters and
    /// properties.
    /// </summary>
    public class WorkPrefix
    {
        public List<string> Values = new List<string>();
        public List<WorkPrefix> WorkParList = new List<WorkPrefix>();
        public List<WorkPrefix> WorkPrpList = new List<WorkPrefix>();

        public WorkPrefix Copy()
        {
            WorkPrefix w = new WorkPrefix();
            w.Values.AddRange(Values);
            foreach (WorkPrefix p in WorkParList) w.WorkParList.Add(p.Copy());
            foreach (WorkPrefix p in WorkPrpList) w.WorkPrpList.Add(p.Copy());
            return w;
        }
    }

    /// <summary>
    /// The rows of the window's grids, by grid name, kept in the DXF import INI section:
    /// "GRID1" = cells joined by '|', "GRID1_PAR1" / "GRID1_PRP1" the work's parameters and
    /// properties; each list ends at the first empty key.
    /// </summary>
    public class CommonDxf
    {
        public readonly Dictionary<string, List<WorkPrefix>> Lists = new Dictionary<string, List<WorkPrefix>>();

        public List<WorkPrefix> this[string grid]
        {
            get
            {
                List<WorkPrefix> l;
                if (!Lists.TryGetValue(grid, out l))
                    Lists[grid] = l = new List<WorkPrefix>();
                return l;
            }
        }

        public List<WorkPrefix> WorkLavLiv { get { return this["LAVLIV"]; } }
        public List<WorkPrefix> WorkMcrLiv { get { return this["MCRLIV"]; } }
        public List<WorkPrefix> WorkMcrBlc { get { return this["MCRBLC"]; } }
        public List<WorkPrefix> WorkSubLiv { get { return this["SUBLIV"]; } }
        public List<WorkPrefix> WorkSubBlc { get { return this["SUBBLC"]; } }
        public List<WorkPrefix> WorkLogBlc { get { return this["LOGBLC"]; } }

        internal static List<WorkPrefix> Read(CadIniFile ini, string section, string key)
        {
            List<WorkPrefix> list = new List<WorkPrefix>();
            for (int i = 1; ; i++)
            {
                string v = ini.IniReadValueString(section, key + i, "");
                if (string.IsNullOrEmpty(v)) break;
                WorkPrefix w = new WorkPrefix();
                w.Values.AddRange(v.Split('|'));
                w.WorkParList = Read(ini, section, key + i + "_PAR");
                w.WorkPrpList = Read(ini, section, key + i + "_PRP");
                list.Add(w);
            }
            return list;
        }

        internal static void Write(CadIniFile ini, string section, string key, List<WorkPrefix> list)
        {
            int i = 1;
            foreach (WorkPrefix w in list)
            {
                ini.IniWriteValueString(section, key + i, string.Join("|", w.Values));
                Write(ini, section, key + i + "_PAR", w.WorkParList);
                Write(ini, section, key + i + "_PRP", w.WorkPrpList);
                i++;
            }
            ini.IniWriteValueString(section, key + i, "");
        }
    }

    /// <summary>
    /// The settings the window edits: the DXF import INI file and section (those the converter's
    /// InitMode reads), the grid rows and the values of the tagged fields.
    /// </summary>
    public class CommonSet
    {
        public readonly CadIniFile IniFile;
        public readonly string Section;
        public readonly CommonDxf mCommonDxf = new CommonDxf();

        public CommonSet(string iniFile, string section)
        {
            IniFile = new CadIniFile(iniFile);
            Section = section;
        }

        public void Load(IEnumerable<string> grids)
        {
            foreach (string g in grids)
                mCommonDxf.Lists[g] = CommonDxf.Read(IniFile, Section, g);
        }

        public void Save()
        {
            foreach (KeyValuePair<string, List<WorkPrefix>> kv in mCommonDxf.Lists)
                CommonDxf.Write(IniFile, Section, kv.Key, kv.Value);
            IniFile.IniXmlUpdate();
        }
    }
}
