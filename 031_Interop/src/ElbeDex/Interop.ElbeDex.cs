/*
 * Declares a COM-imported viewer class, its interface and an event sink helper, so managed code
 * can open a file with an accompanying ini path (optionally at a page), read back the open path
 * and page, toggle tooltips and close it. Calls on TpaViewSynClass have no managed body: the
 * runtime forwards each one to the underlying COM object.
 */
namespace ElbeDex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The COM runtime creates instances from the Guid below. The ComSourceInterfaces string names
    /// the event interface and ends in the double null that this list format requires.
    /// </summary>
    [TypeLibType(((short)(34)))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [Guid("CEF115D2-E90E-4323-8537-6915B83C5091")]
    [ComSourceInterfaces("ElbeDex._DTpaViewSynEvents\0\0")]
    public class TpaViewSynClass : _DTpaViewSyn, TpaViewSyn, _DTpaViewSynEvents_Event
    {
        
        /// <summary>
        /// With PreserveSig, the int from the COM method comes back unchanged rather than being
        /// turned into an exception, so callers must check it themselves.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int OpenSyn([MarshalAs(UnmanagedType.BStr)] string pathSyn, [MarshalAs(UnmanagedType.BStr)] string pathTpaIni);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void EnableTooltip(int abilita);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSynPathName();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSynPage();
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CloseSyn();
        
        /// <summary>
        /// Works like OpenSyn but also passes a page string, and its int result is likewise
        /// returned unchanged.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int OpenSynAndPage([MarshalAs(UnmanagedType.BStr)] string pathSyn, [MarshalAs(UnmanagedType.BStr)] string pathTpaIni, [MarshalAs(UnmanagedType.BStr)] string page);
    }
    
    /// <summary>
    /// Each DispId here must match the one on the same member of TpaViewSynClass.
    /// </summary>
    [ComImport()]
    [Guid("92DD3C37-0C34-4FE1-8413-7C9E808ACB7E")]
    [TypeLibType(((short)(4096)))]
    [InterfaceType(((short)(2)))]
    public interface _DTpaViewSyn
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int OpenSyn([MarshalAs(UnmanagedType.BStr)] string pathSyn, [MarshalAs(UnmanagedType.BStr)] string pathTpaIni);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnableTooltip(int abilita);
        
        /// <summary>
        /// Unlike the two members above, this one has no PreserveSig, so a failing HRESULT surfaces
        /// as an exception.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSynPathName();
        
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSynPage();
        
        [DispId(5)]
        void CloseSyn();
        
        [DispId(6)]
        int OpenSynAndPage([MarshalAs(UnmanagedType.BStr)] string pathSyn, [MarshalAs(UnmanagedType.BStr)] string pathTpaIni, [MarshalAs(UnmanagedType.BStr)] string page);
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DTpaViewSynEvents_SinkHelper : _DTpaViewSynEvents
    {
        
        /// <summary>
        /// Starts at 0 and is public, so other code can read or replace it.
        /// </summary>
        public int m_dwCookie;

        internal _DTpaViewSynEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
