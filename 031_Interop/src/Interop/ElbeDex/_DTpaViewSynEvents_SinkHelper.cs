/*
 * A hidden sink class that implements the event interface. Because no class interface is
 * generated, COM sees it only through that interface.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;


namespace Interop.ElbeDex
{
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class _DTpaViewSynEvents_SinkHelper : _DTpaViewSynEvents
	{
		public int m_dwCookie;
		/// <summary>
		/// The internal constructor lets only this assembly create sinks.
		/// </summary>
		internal _DTpaViewSynEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}
	}
}
