/*
 * Routes a COM dispatch event that carries a short password level to a managed delegate. The sink
 * helper implements the event interface and forwards each SendPassword call to its stored handler
 * when one is set.
 */
namespace PswComLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IPasswordEvents_SinkHelper : _IPasswordEvents {
        // Fields
        public _IPasswordEvents_SendPasswordEventHandler m_SendPasswordDelegate;
        public int m_dwCookie;

        // Methods
        internal _IPasswordEvents_SinkHelper() {
            // Both fields start cleared, and the delegate stays null until a caller assigns one.
            this.m_dwCookie = 0;
            this.m_SendPasswordDelegate = null;
        }

        public void SendPassword(short a) {
            // With no handler assigned, the event is dropped without error instead of throwing.
            if (this.m_SendPasswordDelegate != null)
            {
                this.m_SendPasswordDelegate(a);
                return;
            }
        }
    }

    [ComVisible(false)]
    public delegate void _IPasswordEvents_SendPasswordEventHandler([In] short nPasswordLevel);

    [ComImport, Guid("D2C76F4A-84AE-44B5-B8D5-A7223EAD0A5B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IPasswordEvents {
        /// <summary>
        /// The sink answers to dispatch identifier 1, and PreserveSig keeps the signature as
        /// declared, without HRESULT-to-exception translation.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendPassword([In] short nPasswordLevel);
    }
}
