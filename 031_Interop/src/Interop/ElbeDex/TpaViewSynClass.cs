/*
 * Declares a COM-imported class that is created from its CLSID. Its two methods, OpenSyn and
 * EnableTooltip, have no managed bodies: the runtime passes each call to the COM object by
 * dispatch id. Event subscription comes from the declared event source interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace Interop.ElbeDex
{
	/// <summary>
	/// ComSourceInterfaces names the event interface, and the double null ends that list.
	/// ClassInterfaceType.None means no class interface is generated for this type.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("CEF115D2-E90E-4323-8537-6915B83C5091")]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("Interop.ElbeDex._DTpaViewSynEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    public class TpaViewSynClass : _DTpaViewSyn, TpaViewSyn, _DTpaViewSynEvents_Event
    {
        /// <summary>
        /// Both paths are marshalled as BSTR and sent under DispId 1, matching the same member in
        /// _DTpaViewSyn.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern void OpenSyn([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pathSyn, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pathTpaIni);

        /// <summary>
        /// This call is sent under DispId 2, and the int argument is passed unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern void EnableTooltip(int abilita);
	}
}
