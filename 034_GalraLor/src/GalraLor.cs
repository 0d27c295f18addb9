/*
 * Declares dispatch-style interfaces for a logged-in user object and a password-level notification
 * sink, plus a class that implements them by forwarding each property and method to
 * GalraLorServer.LoggedUserServer. Subscribing to SendPassword wraps the handler in a sink helper
 * and registers that helper's method with the server through Advise. The helper is then kept in a
 * locked list together with the cookie that Advise returned. Unsubscribing finds the helper by its
 * delegate, passes that cookie to Unadvise and drops the helper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GalraLor
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IUpdLvlNotifySink_SinkHelper : IUpdLvlNotifySink
    {
        /// <summary>
        /// Handler assigned by the event's add accessor; while it is null, callbacks are ignored.
        /// </summary>
        public IUpdLvlNotifySink_SendPasswordEventHandler m_SendPasswordDelegate;
        /// <summary>
        /// Cookie from Advise, handed to Unadvise in the remove accessor to end this one
        /// registration.
        /// </summary>
        public int m_dwCookie;
        public void SendPassword(short a)
        {
            // Forwards the level to the stored handler and does nothing when none is set.
            if (m_SendPasswordDelegate != null)
            {
                this.m_SendPasswordDelegate(a);
                return;
            }
        }
        /// <summary>
        /// Internal, so only this assembly creates helpers; each starts with cookie 0 and no
        /// handler until the add accessor fills both.
        /// </summary>
        internal IUpdLvlNotifySink_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_SendPasswordDelegate = null;
        }
    }

    // No COM here: the members go to the managed stand-in of the server (stubs/GalraLorServer).
    [Guid("AE58FBA4-56F8-407E-9376-D052ACB2815A"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("GalraLor.IUpdLvlNotifySink\0\0")]
    public class CLoggedUserServerClass : ILoggedUser, CLoggedUserServer, IUpdLvlNotifySink_Event
    {
        /// <summary>
        /// One helper per subscription; every read and write goes through lock(sinks).
        /// </summary>
        private readonly System.Collections.Generic.List<IUpdLvlNotifySink_SinkHelper> sinks = new System.Collections.Generic.List<IUpdLvlNotifySink_SinkHelper>();

        [DispId(1)]
        public virtual short CurrentPasswordLevel { get { return GalraLorServer.LoggedUserServer.CurrentPasswordLevel; } }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual string GetCurrentUserTicket() { return GalraLorServer.LoggedUserServer.GetCurrentUserTicket(); }

        [DispId(3)]
        public virtual bool VerifyTicketForCurrentUser([MarshalAs(UnmanagedType.BStr)] string Ticket) { return GalraLorServer.LoggedUserServer.VerifyTicketForCurrentUser(Ticket); }
        [DispId(4), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual bool Login([MarshalAs(UnmanagedType.BStr)] string User) { return GalraLorServer.LoggedUserServer.Login(User); }
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(5)]
        public virtual bool VerifyUser([MarshalAs(UnmanagedType.BStr)] string User) { return GalraLorServer.LoggedUserServer.VerifyUser(User); }

        public virtual event IUpdLvlNotifySink_SendPasswordEventHandler SendPassword
        {
            add
            {
                IUpdLvlNotifySink_SinkHelper sink = new IUpdLvlNotifySink_SinkHelper();
                sink.m_SendPasswordDelegate = value;
                // Advise receives the helper's method rather than the raw handler, so each
                // callback passes through the helper's null check.
                sink.m_dwCookie = GalraLorServer.LoggedUserServer.Advise(sink.SendPassword);
                lock (sinks) sinks.Add(sink);
            }
            remove
            {
                lock (sinks)
                {
                    // Matches by delegate equality and takes the first hit, so a handler added
                    // twice has two registrations and each remove ends only one of them.
                    IUpdLvlNotifySink_SinkHelper sink = sinks.Find(s => s.m_SendPasswordDelegate == value);
                    // Removing a handler that was never added returns without calling Unadvise.
                    if (sink == null) return;
                    GalraLorServer.LoggedUserServer.Unadvise(sink.m_dwCookie);
                    sinks.Remove(sink);
                }
            }
        }
    }

    /// <summary>The coclass interface: new CLoggedUserServer() makes a CLoggedUserServerClass.</summary>
    [ComImport, Guid("8ACFE3D6-4EE0-4DEC-8065-35E11B483038"), CoClass(typeof(CLoggedUserServerClass))]
    public interface CLoggedUserServer : ILoggedUser, IUpdLvlNotifySink_Event
    {
    }

    [ComVisible(false)]
    public interface IUpdLvlNotifySink_Event
    {
        event IUpdLvlNotifySink_SendPasswordEventHandler SendPassword;
    }

    /// <summary>
    /// The DispIds here match those on CLoggedUserServerClass, so late-bound calls reach the same
    /// members.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("8ACFE3D6-4EE0-4DEC-8065-35E11B483038")]
    public interface ILoggedUser
    {
        [DispId(1)]
        short CurrentPasswordLevel { get; }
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
    /// Members take the values 0 to 3 in declaration order.
    /// </summary>
    public enum LEVEL
    {
        UTENTE,
        SERVICE,
        COSTRUTTORE,
        PRINEFEN
    }

    /// <summary>
    /// Callback interface whose SendPassword the server invokes with the current level.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComImport, Guid("6F489760-D894-11DC-95FF-0800200C9A66"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IUpdLvlNotifySink
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void SendPassword(short CurrentLevel);
    }

    /// <summary>
    /// The signature matches IUpdLvlNotifySink.SendPassword, so the sink helper can hand the level
    /// straight to handlers of this type.
    /// </summary>
    [ComVisible(false)]
    public delegate void IUpdLvlNotifySink_SendPasswordEventHandler(short CurrentLevel);
}
