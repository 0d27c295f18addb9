/*
 * Looks up localized text for a message code, first by loading a per-culture DLL from the binary
 * directory and calling its static GetMessageOf through reflection, then by falling back to the
 * executing assembly's resources. The three public methods differ only in the key they pass: the
 * code name alone, the name plus "Main", or the name plus "Detailed". Any exception on the DLL
 * path sends control to the resource fallback, and a failure there produces a "MessageCode: ...
 * Not found" string.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using RalneVo.ClassLibraries;

namespace ISOCNC.ISOFileManagement
{
	public static class MessagesResourceManager
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetMessageOf(MessagesCodes e)
		{
			string result;
			try
			{
				string text = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
				// The language name is used both in the DLL file name and in the type's namespace,
				// so this substitution changes both.
				if (string.Equals(text, "ZZZ"))
				{
					text = "INV";
				}
				// For culture "en-US" with language name "ENU", the path is GetDirBin() +
				// "\ISOFileManagementEN-USv3.0.0-ENU.dll" and the type is "a.ENU.t"; a missing
				// file throws, and a missing type leaves it null, so GetMethod throws; either way
				// control reaches the catch.
				Type type = Assembly.LoadFile(string.Concat(PrinefenIni.GetDirBin(), "\\ISOFileManagement", Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant(), "v3.0.0-", text, ".dll")).GetType("a." + text + ".t");
				MethodInfo method = type.GetMethod("GetMessageOf");
				if (!object.ReferenceEquals(method, null))
				{
					object[] pars = new object[]
					{
						e.ToString()
					};
					// The null target means the loaded GetMessageOf must be static and take one
					// string; a null return makes ToString throw, which also leads to the
					// fallback.
					object obj = method.Invoke(null, pars);
					result = obj.ToString();
				}
				else
				{
					// Reached only when the type exists but has no GetMessageOf.
					ResourceManager resourceManager = new ResourceManager("", Assembly.GetExecutingAssembly());
					string @string = resourceManager.GetString(e.ToString());
					result = @string;
				}
			}
			catch
			{
				try
				{
					ResourceManager resourceManager = new ResourceManager("", Assembly.GetExecutingAssembly());
					string @string = resourceManager.GetString(e.ToString());
					result = @string;
				}
				catch
				{
					// This is the last resort, so lookup failures never propagate out of this
					// method.
					result = "MessageCode: " + e.ToString() + " Not found";
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetMainMessageOf(MessagesCodes e)
		{
			string result;
			try
			{
				string text = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
				if (string.Equals(text, "ZZZ"))
				{
					text = "INV";
				}
				Type type = Assembly.LoadFile(string.Concat(PrinefenIni.GetDirBin(), "\\ISOFileManagement", Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant(), "v3.0.0-", text, ".dll")).GetType("a." + text + ".t");
				MethodInfo method = type.GetMethod("GetMessageOf");
				if (!object.ReferenceEquals(method, null))
				{
					// The flow is the same as in GetMessageOf, but the key carries "Main": a code
					// named FileNotFound is looked up as "FileNotFoundMain" in both the DLL and
					// the fallback resources.
					object[] pars = new object[]
					{
						e.ToString() + "Main"
					};
					object obj = method.Invoke(null, pars);
					result = obj.ToString();
				}
				else
				{
					ResourceManager resourceManager = new ResourceManager("", Assembly.GetExecutingAssembly());
					string @string = resourceManager.GetString(e.ToString() + "Main");
					result = @string;
				}
			}
			catch
			{
				try
				{
					ResourceManager resourceManager = new ResourceManager("", Assembly.GetExecutingAssembly());
					string @string = resourceManager.GetString(e.ToString() + "Main");
					result = @string;
				}
				catch
				{
					result = "MessageCode: " + e.ToString() + "Main Not found";
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetDetailedMessageOf(MessagesCodes e)
		{
			string result;
			try
			{
				string text = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;
				if (string.Equals(text, "ZZZ"))
				{
					text = "INV";
				}
				Type type = Assembly.LoadFile(string.Concat(PrinefenIni.GetDirBin(), "\\ISOFileManagement", Thread.CurrentThread.CurrentUICulture.Name.ToUpperInvariant(), "v3.0.0-", text, ".dll")).GetType("a." + text + ".t");
				MethodInfo method = type.GetMethod("GetMessageOf");
				if (!object.ReferenceEquals(method, null))
				{
					// The "Detailed" suffix is applied on all three paths, including the not-found
					// text.
					object[] pars = new object[]
					{
						e.ToString() + "Detailed"
					};
					object obj = method.Invoke(null, pars);
					result = obj.ToString();
				}
				else
				{
					ResourceManager resourceManager = new ResourceManager("", Assembly.GetExecutingAssembly());
					string @string = resourceManager.GetString(e.ToString() + "Detailed");
					result = @string;
				}
			}
			catch
			{
				try
				{
					ResourceManager resourceManager = new ResourceManager("", Assembly.GetExecutingAssembly());
					string @string = resourceManager.GetString(e.ToString() + "Detailed");
					result = @string;
				}
				catch
				{
					result = "MessageCode: " + e.ToString() + "Detailed Not found";
				}
			}
			return result;
		}
	}
}
