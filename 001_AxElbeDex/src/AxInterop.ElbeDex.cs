/*
 * Hosts an ActiveX control, created from the class ID in its attributes, as a Windows Forms
 * control. AxHost calls AttachInterfaces to fetch the control's COM interface into ocx, CreateSink
 * to connect an event sink, and DetachSink to disconnect it. Each public method checks ocx and
 * forwards the call and its arguments to that interface. The multicaster implements the control's
 * event interface and keeps a reference to its host.
 */
namespace AxInterop.ElbeDex
{
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{cef115d2-e90e-4323-8537-6915b83c5091}")]
    public class AxPrinefenViewSyn
        : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// COM interface of the hosted control; it stays null until AttachInterfaces succeeds, and
        /// every public method checks it before forwarding.
        /// </summary>
        private global::ElbeDex._DTpaViewSyn ocx;
        private AxPrinefenViewSynEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection to the control's event source; it is set in CreateSink and released by
        /// Disconnect in DetachSink.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// The base constructor gets the same class ID as the ClsidAttribute, which AxHost uses to
        /// create the ActiveX instance.
        /// </summary>
        public AxPrinefenViewSyn()
            : base("cef115d2-e90e-4323-8537-6915b83c5091")
        {
        }
        /// <summary>
        /// Passes both paths to the control and returns its integer result unchanged; it throws
        /// InvalidActiveXStateException if ocx was never attached.
        /// </summary>
        public virtual int OpenSyn(string pathSyn, string pathPrinefenIni)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenSyn", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.OpenSyn(pathSyn, pathPrinefenIni);
        }
        public virtual int OpenSynAndPage(string pathSyn, string pathPrinefenIni, string page)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenSynAndPage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.OpenSynAndPage(pathSyn, pathPrinefenIni, page);
        }
        public virtual string GetSynPathName()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSynPathName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetSynPathName();
        }
        public virtual string GetSynPage()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSynPage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetSynPage();
        }
        public virtual void CloseSyn()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CloseSyn", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CloseSyn();
        }
        /// <summary>
        /// abilita is passed as an int, not a bool, just as the COM interface takes it.
        /// </summary>
        public virtual void EnableTooltip(int abilita)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableTooltip", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableTooltip(abilita);
        }
        protected override void CreateSink()
        {
            try
            {
                // The multicaster must exist before the cookie, because the connection point
                // registers it as the sink for the event interface.
                this.eventMulticaster = new AxPrinefenViewSynEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(global::ElbeDex._DTpaViewSynEvents));
            }
            catch (System.Exception)
            {
            }
        }
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed before setting cookie, cookie is null here and the
                // resulting exception is caught.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        protected override void AttachInterfaces()
        {
            try
            {
                // If GetOcx returns an object that lacks this interface, the cast throws and the
                // catch leaves ocx null. Later method calls then throw
                // InvalidActiveXStateException.
                this.ocx = ((global::ElbeDex._DTpaViewSyn)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxPrinefenViewSynEventMulticaster : global::ElbeDex._DTpaViewSynEvents
    {
        /// <summary>
        /// The host control that CreateSink passes in.
        /// </summary>
        private AxPrinefenViewSyn parent;
        public AxPrinefenViewSynEventMulticaster(AxPrinefenViewSyn parent)
        {
            this.parent = parent;
        }
    }
}
