using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GalraLor
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IUpdLvlNotifySink_SinkHelper : IUpdLvlNotifySink
    {
        public IUpdLvlNotifySink_SendPasswordEventHandler m_SendPasswordDelegate;
        /// <summary>
        /// Zero means no cookie is held yet; a nonzero value is needed to detach this sink later.
        /// </summary>
        public int m_dwCookie;
        public void SendPassword(short a)
        {
            // With no handler attached, the notification is silently dropped.
            if (m_SendPasswordDelegate != null)
            {
                this.m_SendPasswordDelegate(a);
                return;
            }
        }
        internal IUpdLvlNotifySink_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_SendPasswordDelegate = null;
        }
    }

    [ComImport, Guid("AE58FBA4-56F8-407E-9376-D052ACB2815A"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("GalraLor.IUpdLvlNotifySink\0\0")]
    public class CLoggedUserServerClass : ILoggedUser, CLoggedUserServer, IUpdLvlNotifySink_Event
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCurrentUserTicket();

        /// <summary>
        /// PreserveSig makes the native return value the result directly rather than converting it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern bool VerifyTicketForCurrentUser([MarshalAs(UnmanagedType.BStr)] string Ticket);
        [DispId(4), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool Login([MarshalAs(UnmanagedType.BStr)] string User);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool VerifyUser([MarshalAs(UnmanagedType.BStr)] string User);
    }

    /// <summary>
    /// Dispatch IDs here must match the class's members, since calls are routed by DispId.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("8ACFE3D6-4EE0-4DEC-8065-35E11B483038")]
    public interface ILoggedUser
    {
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrentUserTicket();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        bool VerifyTicketForCurrentUser([MarshalAs(UnmanagedType.BStr)] string Ticket);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Login([MarshalAs(UnmanagedType.BStr)] string User);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        bool VerifyUser([MarshalAs(UnmanagedType.BStr)] string User);
    }

    /// <summary>
    /// Member order sets the numeric values, so reordering or inserting members changes how the
    /// levels are read.
    /// </summary>
    public enum LEVEL
    {
        UTENTE,
        SERVICE,
        COSTRUTTORE,
        PRINEFEN
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport, Guid("6F489760-D894-11DC-95FF-0800200C9A66"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IUpdLvlNotifySink
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void SendPassword(short CurrentLevel);
    }

    [ComVisible(false)]
    public delegate void IUpdLvlNotifySink_SendPasswordEventHandler(short CurrentLevel);
}
