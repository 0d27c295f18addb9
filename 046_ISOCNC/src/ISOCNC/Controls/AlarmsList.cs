/*
 * Describes who caused a change in an AlarmsList and what changed, as the event-argument types
 * passed with its notifications. A common base records the performer; single-alarm arguments add
 * the affected alarm, exposed as AddedAlarm or DeletedAlarm, while mass deletion carries a mask of
 * alarm kinds. CountInfo reads these arguments to move its counters.
 */
using System;
using System.Collections.Generic;

namespace ISOCNC.Controls
{
	public partial class AlarmsList : IEnumerable<Alarm>
	{
		/// <summary>
		/// Client tags changes made through AlarmsList's public Add and Remove; Albatros tags
		/// changes driven by the CNC interface's notification handlers.
		/// </summary>
		public enum ActionPerformer { Client, Albatros }


		public abstract class AlarmsListActionEventArgs : EventArgs
		{
			#region Open instance properties

			private ActionPerformer _performer;

			public ActionPerformer Performer { get { return _performer; } }

			#endregion


			#region Constructors

			protected AlarmsListActionEventArgs(ActionPerformer performer)
			{
				_performer = performer;
				return;
			} // Конструктор

			#endregion


			#region Methods from System.Object

			public override string ToString()
			{
				return "Performer: " + _performer;
			} // Метод System.Object.ToString()

			#endregion
		} // Класс AlarmsListActionEventArgs


		public abstract class SingleAlarmActionEventArgs : AlarmsListActionEventArgs
		{
			#region Instance fields

			/// <summary>
			/// Shared by both single-alarm subclasses, each exposing it under its own property
			/// name.
			/// </summary>
			protected Alarm alarmObject;

			#endregion


			#region Constructors

			protected SingleAlarmActionEventArgs(ActionPerformer performer, Alarm alarmObject) 
					: base(performer)
			{
				this.alarmObject = alarmObject;
				return;
			} // Конструктор

			#endregion


			#region Methods from System.Object

			public override string ToString()
			{
				// Composed along the hierarchy; an addition prints as "Added alarm: Alarm:
				// <alarm>, Performer: Client".
				return "Alarm: " + alarmObject + ", " + base.ToString();
			} // Метод System.Object.ToString()

			#endregion
		} // Класс SingleAlarmActionEventArgs


		public sealed class SingleAlarmAdditionEventArgs : SingleAlarmActionEventArgs
		{
			#region Open instance properties

			public Alarm AddedAlarm { get { return alarmObject; } }

			#endregion


			#region Constructors

			public SingleAlarmAdditionEventArgs(ActionPerformer performer, Alarm alarmObject)
					: base(performer, alarmObject)
			{
			} // Конструктор

			#endregion


			#region Methods from System.Object

			public override string ToString()
			{
				return "Added alarm: " + base.ToString();
			} // Метод System.Object.ToString()

			#endregion
		} // Класс SingleAlarmAdditionEventArgs


		public sealed class SingleAlarmDeletionEventArgs : SingleAlarmActionEventArgs
		{
			#region Open instance properties

			public Alarm DeletedAlarm { get { return alarmObject; } }

			#endregion


			#region Constructors

			public SingleAlarmDeletionEventArgs(ActionPerformer performer, Alarm alarmObject)
					: base(performer, alarmObject)
			{
			} // Конструктор

			#endregion


			#region Methods from System.Object

			public override string ToString()
			{
				return "Deleted alarm: " + base.ToString();
			} // Метод System.Object.ToString()

			#endregion
		} // Класс SingleAlarmDeletionEventArgs


		public sealed class MultipleAlarmsDeletionEventArgs : AlarmsListActionEventArgs
		{
			#region Instance fields

			private AlarmsMask _deletionAlarmsMask;

			#endregion


			#region Open instance properties

			/// <summary>
			/// AlarmsList raises this with AlbyCycleErrors or AlbyMessages from its bulk handlers;
			/// CountInfo zeroes each counter whose bit is set, so a combined mask clears several
			/// counters at once.
			/// </summary>
			public AlarmsMask DeletionAlarmsMask { get { return _deletionAlarmsMask; } }

			#endregion


			#region Constructors

			public MultipleAlarmsDeletionEventArgs(ActionPerformer performer, AlarmsMask deletionAlarmsMask) 
					: base(performer)
			{
				_deletionAlarmsMask = deletionAlarmsMask;
				return;
			} // Конструктор

			#endregion


			#region Methods from System.Object

			public override string ToString()
			{
				String deletionMask = "DeletionMask: " + _deletionAlarmsMask.ToString();
				return "Multiple deletion: " + base.ToString() + ", " + deletionMask;
			} // Метод System.Object.ToString()

			#endregion
		} // Класс MultipleAlarmsDeletionEventArgs
	} // Класс AlarmsList
} // Пространство имён ISOCNC.Controls
