// Stand-in for Windows' boot configuration tool BCDEdit.exe, which is not here. It keeps a boot
// store in a text file (the path in BCDEDIT_STORE, else "BCD" beside this program), laid out as
// "/enum" prints it, and answers the commands RttlsBCD sends: /enum, /copy <id> /d <description>,
// /default <id>, /set <id> <element> <value>, /deletevalue <id> <element>, /delete <id>.
// A new store holds the boot manager and the running system's loader entry {current}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BCDEdit
{
    class Entry
    {
        public string Heading;
        public List<KeyValuePair<string, string>> Elements = new List<KeyValuePair<string, string>>();

        public string Get(string name)
        {
            foreach (var e in Elements)
                if (string.Equals(e.Key, name, StringComparison.OrdinalIgnoreCase))
                    return e.Value;
            return null;
        }

        public void Set(string name, string value)
        {
            int i = Elements.FindIndex(e => string.Equals(e.Key, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) Elements.Add(new KeyValuePair<string, string>(name, value));
            else Elements[i] = new KeyValuePair<string, string>(name, value);
        }

        public bool Remove(string name)
        {
            return Elements.RemoveAll(e => string.Equals(e.Key, name, StringComparison.OrdinalIgnoreCase)) > 0;
        }
    }

    static class Program
    {
        const string Ok = "The operation completed successfully.";
        const string NoEntry = "An error occurred while attempting to reference the specified entry.\nThe system cannot find the file specified.";

        static int Main(string[] args)
        {
            string storePath = Environment.GetEnvironmentVariable("BCDEDIT_STORE");
            if (string.IsNullOrEmpty(storePath))
                storePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BCD");
            List<Entry> store = File.Exists(storePath) ? Load(storePath) : NewStore();

            string command = args.Length > 0 ? args[0].ToLowerInvariant() : "/enum";
            Entry entry = args.Length > 1 ? Find(store, args[1]) : null;
            switch (command)
            {
                case "/enum":
                    Write(Console.Out, store);
                    return 0;
                case "/copy":
                    if (entry == null) return Fail(NoEntry);
                    if (args.Length < 4 || args[2].ToLowerInvariant() != "/d") return Fail("The parameter is incorrect.");
                    Entry copy = new Entry { Heading = entry.Heading };
                    copy.Elements.AddRange(entry.Elements);
                    string id = Guid.NewGuid().ToString("B");
                    copy.Set("identifier", id);
                    copy.Set("description", args[3]);
                    store.Add(copy);
                    Entry manager = Find(store, "{bootmgr}");
                    string order = manager.Get("displayorder");
                    manager.Set("displayorder", string.IsNullOrEmpty(order) ? id : order + " " + id);
                    Save(storePath, store);
                    Console.WriteLine("The entry was successfully copied to " + id + ".");
                    return 0;
                case "/default":
                    if (entry == null) return Fail(NoEntry);
                    Find(store, "{bootmgr}").Set("default", entry.Get("identifier"));
                    break;
                case "/set":
                    if (entry == null) return Fail(NoEntry);
                    if (args.Length < 4) return Fail("The parameter is incorrect.");
                    entry.Set(args[2].ToLowerInvariant(), args[3]);
                    break;
                case "/deletevalue":
                    if (entry == null) return Fail(NoEntry);
                    if (args.Length < 3) return Fail("The parameter is incorrect.");
                    if (!entry.Remove(args[2])) return Fail("An error has occurred setting the element data.\nElement not found.");
                    break;
                case "/delete":
                    if (entry == null) return Fail(NoEntry);
                    string deleted = entry.Get("identifier");
                    store.Remove(entry);
                    // Other references to the entry go with it (the real tool's /cleanup).
                    foreach (Entry e in store)
                        foreach (var element in e.Elements.ToList())
                            if (element.Value.Split(' ').Contains(deleted))
                            {
                                string rest = string.Join(" ", element.Value.Split(' ').Where(v => v != deleted));
                                if (rest == "") e.Remove(element.Key); else e.Set(element.Key, rest);
                            }
                    break;
                default:
                    return Fail("The parameter is incorrect.");
            }
            Save(storePath, store);
            Console.WriteLine(Ok);
            return 0;
        }

        static int Fail(string message)
        {
            Console.WriteLine(message);
            return 1;
        }

        static Entry Find(List<Entry> store, string id)
        {
            return store.FirstOrDefault(e => string.Equals(e.Get("identifier"), id, StringComparison.OrdinalIgnoreCase));
        }

        static List<Entry> NewStore()
        {
            Entry manager = new Entry { Heading = "Windows Boot Manager" };
            manager.Set("identifier", "{bootmgr}");
            manager.Set("description", "Windows Boot Manager");
            manager.Set("default", "{current}");
            manager.Set("displayorder", "{current}");
            manager.Set("timeout", "30");
            Entry loader = new Entry { Heading = "Windows Boot Loader" };
            loader.Set("identifier", "{current}");
            loader.Set("device", "partition=C:");
            loader.Set("path", @"\Windows\system32\winload.exe");
            loader.Set("description", "Windows");
            loader.Set("osdevice", "partition=C:");
            loader.Set("systemroot", @"\Windows");
            return new List<Entry> { manager, loader };
        }

        static List<Entry> Load(string path)
        {
            List<Entry> store = new List<Entry>();
            Entry current = null;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim() == "") { current = null; continue; }
                if (current == null) { current = new Entry { Heading = line }; store.Add(current); continue; }
                if (line.StartsWith("---")) continue;
                int gap = line.IndexOf(' ');
                if (gap < 0) current.Set(line, "");
                else current.Set(line.Substring(0, gap), line.Substring(gap).TrimStart());
            }
            return store;
        }

        static void Save(string path, List<Entry> store)
        {
            using (StreamWriter w = new StreamWriter(path))
                Write(w, store);
        }

        static void Write(TextWriter w, List<Entry> store)
        {
            foreach (Entry e in store)
            {
                w.WriteLine(e.Heading);
                w.WriteLine(new string('-', e.Heading.Length));
                foreach (var element in e.Elements)
                    w.WriteLine(element.Key.PadRight(24) + element.Value);
                w.WriteLine();
            }
        }
    }
}
