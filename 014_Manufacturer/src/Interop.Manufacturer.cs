/*
 * Gives managed code access to an outgoing event interface on a COM object through its
 * connection-point container. The provider casts the object passed to its constructor to that
 * container. Init then asks the container for the connection point matching a fixed interface
 * GUID, stores it, and creates an empty list for sink helpers. The sink helper class carries only
 * a cookie field.
 */
namespace Manufacturer {
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System;
    using System.Runtime.CompilerServices;
    
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __ManufacturerControl_SinkHelper : __ManufacturerControl {
        
        public int m_dwCookie;
        
        internal __ManufacturerControl_SinkHelper() {
            // Zero is set explicitly even though it is already the default for an int field.
            this.m_dwCookie = 0;
        }
    }
    
    internal sealed partial class __ManufacturerControl_EventProvider : __ManufacturerControl_Event, IDisposable {
        
        // Fields
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Stays null until Init creates it.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        // Methods
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The 16 bytes are read in the layout the Guid(byte[]) constructor defines and name
            // the event interface whose connection point is requested.
            System.Guid tmp = new System.Guid(new byte[] {
                        33,
                        250,
                        75,
                        218,
                        181,
                        236,
                        72,
                        78,
                        184,
                        90,
                        119,
                        87,
                        252,
                        15,
                        36,
                        42});
            // If the container has no connection point for this interface, the call throws a COM
            // exception and the fields below are left unset.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out pCP);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCP));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public __ManufacturerControl_EventProvider(object container) {
            // The cast throws InvalidCastException for an object that does not implement
            // IConnectionPointContainer, and Init must run before the connection point is
            // available.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            // Runs object.Finalize on this instance through reflection, then suppresses
            // finalization so the garbage collector does not repeat it.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
