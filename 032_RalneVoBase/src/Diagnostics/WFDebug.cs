/*
 * Holds a static debugging entry point, TraceKEA, which accepts Windows Forms key event arguments.
 */
namespace RalneVo.Base.Diagnostics {
	public static class WFDebug {
		public static void TraceKEA (System.Windows.Forms.KeyEventArgs kea) { }

	}
}
