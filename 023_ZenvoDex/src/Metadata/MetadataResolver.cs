/*
 * Turns integer metadata tokens into runtime type and field handles, resolved against the first
 * module of the assembly that declares this class. Both lookups share the module handle, which is
 * captured once when the class is first initialized.
 */
using System;
using System.Runtime.CompilerServices;

using Metadata;

namespace Metadata
{
    internal class MetadataResolver
    {	
        internal static readonly ModuleHandle moduleHandle = typeof(MetadataResolver).Assembly.GetModules()[0].ModuleHandle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandleFromToken(int token)
        {
            // The runtime throws instead of returning an empty handle when the token is invalid
            // for this module or names the wrong kind of entry.
            return MetadataResolver.moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandleFromToken(int token)
        {
            return MetadataResolver.moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataResolver()
        {
        }
    }
}
