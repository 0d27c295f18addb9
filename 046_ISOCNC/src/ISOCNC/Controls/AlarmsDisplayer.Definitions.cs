/////////////////////////////////////////////////////////////////////////////////////////////////////
//
// AlarmsDisplayer.Definitions.cs (part of ISOCNC.Controls namespace)
//
// Pannello di visualizzazione degli allarmi in uno ISOCNC-based CNC.
//
// This file contains the public nested "class AlarmsDisplayer.AlbyAlarmDeletionEventArgs".
//
/////////////////////////////////////////////////////////////////////////////////////////////////////

using System;

using ISOCNC.ConfigXML;

using RalneVo.Base.AlbatrosOLEInterface;

namespace ISOCNC.Controls
{
	public partial class AlarmsDisplayer
	{
		/// <summary>
		/// Event data handed to subscribers when an alarm is to be deleted; it only carries the
		/// alarm, which is fixed at construction.
		/// </summary>
		public sealed class AlbyAlarmDeletionEventArgs : EventArgs
		{
			private AlbyAlarm albyAlarm;


			public AlbyAlarm ToBeDeletedAlbyAlarm
			{ get { return albyAlarm; } }


			/// <summary>
			/// Internal, so only this assembly can raise a deletion request with an alarm attached.
			/// </summary>
			internal AlbyAlarmDeletionEventArgs(AlbyAlarm alarm)
			{
				albyAlarm = alarm;
			}
		}
	}
}
