/*
 * Defines the dispatch-only COM interface that the coclass implements. A managed caller drives the
 * control through late-bound IDispatch calls, identified by dispatch ids rather than by vtable
 * slots.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace Interop.ElbeDex
{
	/// <summary>
	/// InterfaceIsIDispatch routes calls through IDispatch::Invoke, so only the DispId values must
	/// match the COM side, not the order of the members.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("92DD3C37-0C34-4FE1-8413-7C9E808ACB7E")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTpaViewSyn
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1)]
        void OpenSyn([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pathSyn, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pathTpaIni);

        /// <summary>
        /// DispId 2 must stay distinct from OpenSyn's DispId 1; otherwise both names would invoke
        /// the same member.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(2)]
        void EnableTooltip(int abilita);
    }
}
