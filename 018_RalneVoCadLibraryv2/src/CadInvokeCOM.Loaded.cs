using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace RalneVo.CadLibrary.v2
{
	public sealed partial class CadInvokeCOM
	{
		/// <summary>
		/// Without COM registration (Mono) a ProgID names a class of an assembly already loaded:
		/// the class whose ProgId attribute or full name fits.
		/// </summary>
		private static Type FindLoadedType(string progId)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(progId, false);
				if (t != null)
					return t;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types; }
				foreach (Type t in types)
				{
					if (t == null) continue;
					ProgIdAttribute p = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute), false);
					if (p != null && string.Equals(p.Value, progId, StringComparison.OrdinalIgnoreCase))
						return t;
				}
			}
			return null;
		}
	}
}
