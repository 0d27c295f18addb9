namespace System.Reflection.Emit
{
	using System;
	using System.Reflection;
	using System.Reflection.Emit;
	internal class DelegateHelpers
	{
		internal static Module scopeModule = typeof(DelegateHelpers).Assembly.ManifestModule;


		/// <summary>
		/// Efficiently manipulate an entire type of delegates: every static field of the
		/// type given by its metadata token is set to a delegate of that type bound to the
		/// method whose metadata token matches the field's.
		/// </summary>
		internal static void LoadTypesDelegates(int typemdt)
		{
			// 0x2000000 is the TypeDef table prefix, so typemdt is a row index within that table.
			Type T = scopeModule.ResolveType(0x2000000 + typemdt);

			foreach (FieldInfo fi in T.GetFields())
			{
				// 0x6000000 adds the MethodDef table prefix to the field token, so each field must
				// have a method at the matching row number.
				MethodInfo gmi = (MethodInfo)scopeModule.ResolveMethod(fi.MetadataToken + 0x6000000);
				// Fields are set with a null target, so every field of the type must be static and
				// the method must match the delegate signature.
				fi.SetValue(null, (MulticastDelegate)System.Delegate.CreateDelegate(T, gmi));
			}
		}
	}
}
