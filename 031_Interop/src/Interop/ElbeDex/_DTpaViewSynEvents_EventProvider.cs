/*
 * Connects to the event connection point of a COM object in three stages. The constructor only
 * stores the container. Init looks up the connection point for the event interface and creates the
 * list of sink helpers. Dispose runs finalization at once.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Interop.ElbeDex
{
	internal sealed partial class _DTpaViewSynEvents_EventProvider : _DTpaViewSynEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Init must run before the connection point or the sink list is used, because both stay
		/// null until then.
		/// </summary>
		private void Init()
		{
			IConnectionPoint pConnectionPoint = null;
			Guid uuid = new Guid(
			new byte[] {
			0x8d, 0x7c, 0xcd, 0x74, 0x17, 0xff, 0x7b,
			0x4e, 0x83, 0xee, 0x28, 0x6a, 0x39, 0x34, 0x9b,
			0x77});
			m_ConnectionPointContainer.FindConnectionPoint(ref uuid, out pConnectionPoint);
			m_ConnectionPoint = (IConnectionPoint)pConnectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// The cast throws InvalidCastException when the object does not expose connection points.
		/// </summary>
		public _DTpaViewSynEvents_EventProvider(Object container)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		public void Dispose()
		{
			// Invoke dispatches to this object's Finalize override, and SuppressFinalize then
			// stops the collector from running it a second time.
			typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
