// Stand-in for the automation (IDispatch) side of the Albatros32 NC supervisor program, which is
// not here (no COM on this system). Each object of the stand-in server answers the member IDs its
// clients ask for as "[DispID=n]" through IReflect.InvokeMember, the way an IDispatch server
// answers Invoke(dispid); failures come back as COMException with the usual DISP_E_ codes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Albatros32
{
    public abstract class DispatchObject : IReflect
    {
        internal const int DISP_E_UNKNOWNNAME = unchecked((int)0x80020006);
        internal const int DISP_E_MEMBERNOTFOUND = unchecked((int)0x80020003);
        internal const int DISP_E_TYPEMISMATCH = unchecked((int)0x80020005);
        internal const int DISP_E_BADPARAMCOUNT = unchecked((int)0x8002000E);
        internal const int DISP_E_BADINDEX = unchecked((int)0x8002000B);
        internal const int RPC_E_DISCONNECTED = unchecked((int)0x80010108);
        internal const int E_FAIL = unchecked((int)0x80004005);

        internal readonly Machine machine;
        private readonly PropertyTable table;
        private readonly Dictionary<int, object> values;

        internal DispatchObject(Machine machine, PropertyTable table, Dictionary<int, object> values = null)
        {
            this.machine = machine;
            this.table = table;
            this.values = values ?? new Dictionary<int, object>();
        }

        /// <summary>Answers a member that is not a plain stored property; false when it is none.</summary>
        internal abstract bool Invoke(int dispId, bool put, object[] args, out object result);

        public object InvokeMember(string name, BindingFlags invokeAttr, Binder binder, object target, object[] args,
            ParameterModifier[] modifiers, CultureInfo culture, string[] namedParameters)
        {
            int dispId;
            if (name == null || !name.StartsWith("[DispID=") || !name.EndsWith("]")
                || !int.TryParse(name.Substring(8, name.Length - 9), NumberStyles.Integer, CultureInfo.InvariantCulture, out dispId))
                throw new COMException("Unknown name " + name, DISP_E_UNKNOWNNAME);
            bool put = (invokeAttr & (BindingFlags.SetProperty | BindingFlags.PutDispProperty)) != 0;
            args = args ?? new object[0];
            lock (machine)
            {
                if (machine.HasQuit)
                    throw new COMException("The Albatros32 program has ended", RPC_E_DISCONNECTED);
                object result;
                if (Invoke(dispId, put, args, out result))
                    return result;
                if (!table.Has(dispId))
                    throw new COMException("No member " + dispId, DISP_E_MEMBERNOTFOUND);
                if (!put)
                    return Get(dispId);
                Set(dispId, Arg(args, 0));
                return null;
            }
        }

        /// <summary>Stored value of a property, or the empty value of its type when never given.</summary>
        internal object Get(int dispId)
        {
            object value;
            return values.TryGetValue(dispId, out value) ? value : table.Default(dispId);
        }

        /// <summary>Keeps a property value in the type of the property; true when it changed.</summary>
        internal bool Set(int dispId, object value)
        {
            object old = Get(dispId);
            values[dispId] = Convert(value, table.TypeOf(dispId));
            return !Equals(old, values[dispId]);
        }

        /// <summary>Sets a property by the name the configuration file uses.</summary>
        internal void Set(string name, string text)
        {
            Set(table.IdOf(name), text);
        }

        internal static object Arg(object[] args, int index)
        {
            if (index >= args.Length)
                throw new COMException("Missing argument " + index, DISP_E_BADPARAMCOUNT);
            return args[index];
        }

        internal static object Convert(object value, Type type)
        {
            try
            {
                if (type == typeof(char) && value is string)
                    return char.Parse((string)value);
                if (type == typeof(bool) && value is string)
                    return bool.Parse((string)value);
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentNullException)
            {
                throw new COMException("Type mismatch: " + value + " is no " + type.Name, DISP_E_TYPEMISMATCH);
            }
        }

        internal static int Index(object arg)
        {
            return (int)Convert(arg, typeof(int));
        }

        /// <summary>Answers a list's Item(index) (DispID 0) and its count (countId); false for other members.</summary>
        internal static bool Items<T>(List<T> items, int countId, int dispId, object[] args, out object result)
        {
            result = dispId == 0 ? Item(items, Arg(args, 0)) : dispId == countId ? (object)items.Count : null;
            return dispId == 0 || dispId == countId;
        }

        private static T Item<T>(List<T> items, object index)
        {
            int i = Index(index);
            if (i < 0 || i >= items.Count)
                throw new COMException("Bad index " + i, DISP_E_BADINDEX);
            return items[i];
        }

        #region IReflect members the clients do not use
        public Type UnderlyingSystemType { get { return GetType(); } }
        public FieldInfo GetField(string name, BindingFlags bindingAttr) { return null; }
        public FieldInfo[] GetFields(BindingFlags bindingAttr) { return new FieldInfo[0]; }
        public MemberInfo[] GetMember(string name, BindingFlags bindingAttr) { return new MemberInfo[0]; }
        public MemberInfo[] GetMembers(BindingFlags bindingAttr) { return new MemberInfo[0]; }
        public MethodInfo GetMethod(string name, BindingFlags bindingAttr) { return null; }
        public MethodInfo GetMethod(string name, BindingFlags bindingAttr, Binder binder, Type[] types, ParameterModifier[] modifiers) { return null; }
        public MethodInfo[] GetMethods(BindingFlags bindingAttr) { return new MethodInfo[0]; }
        public PropertyInfo GetProperty(string name, BindingFlags bindingAttr) { return null; }
        public PropertyInfo GetProperty(string name, BindingFlags bindingAttr, Binder binder, Type returnType, Type[] types, ParameterModifier[] modifiers) { return null; }
        public PropertyInfo[] GetProperties(BindingFlags bindingAttr) { return new PropertyInfo[0]; }
        #endregion
    }

    /// <summary>
    /// The stored properties of one kind of server object: "Name:dispid:type ..." with type
    /// b bool, s short, i int, l long, f float, d double, c char, t text.
    /// </summary>
    internal sealed class PropertyTable
    {
        private readonly Dictionary<int, Type> types = new Dictionary<int, Type>();
        private readonly Dictionary<string, int> ids = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        internal PropertyTable(string spec)
        {
            foreach (string entry in spec.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = entry.Split(':');
                int id = int.Parse(f[1], CultureInfo.InvariantCulture);
                ids[f[0]] = id;
                types[id] = TypeOfCode(f[2][0]);
            }
        }

        internal static Type TypeOfCode(char code)
        {
            switch (code)
            {
                case 'b': return typeof(bool);
                case 's': return typeof(short);
                case 'i': return typeof(int);
                case 'l': return typeof(long);
                case 'f': return typeof(float);
                case 'd': return typeof(double);
                case 'c': return typeof(char);
                default: return typeof(string);
            }
        }

        internal bool Has(int dispId) { return types.ContainsKey(dispId); }

        internal Type TypeOf(int dispId) { return types[dispId]; }

        internal int IdOf(string name)
        {
            int id;
            if (!ids.TryGetValue(name, out id))
                throw new FormatException("unknown property " + name);
            return id;
        }

        internal object Default(int dispId)
        {
            return Empty(types[dispId]);
        }

        internal static object Empty(Type type)
        {
            return type == typeof(string) ? (object)"" : Activator.CreateInstance(type);
        }
    }
}
