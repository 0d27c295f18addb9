/*
 * Keeps per-kind alarm counters in step with an AlarmsList by listening to its addition,
 * single-deletion and mass-deletion events, and republishes each counter change as an event
 * carrying the old and new value. Each per-kind setter ignores writes that change nothing, stores
 * the new value, raises its own event and shifts OverallCount by the same difference, so the total
 * tracks the sum of the four kinds starting from zero. A single deletion that would take a counter
 * below zero throws InvalidDeletionException instead. The file also declares the list's event
 * delegate types and the private mode enum that decides how removal of Alby alarms is carried out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RalneVo.Base.AlbatrosOLEInterface;

namespace ISOCNC.Controls
{
	public partial class AlarmsList : IEnumerable<Alarm>
	{
		public class CountInfo
		{
			/// <summary>
			/// Payload of every CountInfo counter event; both values are captured while the setter
			/// runs, before any other counter moves.
			/// </summary>
			public sealed class CounterValueChangedEventArgs : EventArgs
			{
				#region Instance fields

				private ushort _oldValue;
				private ushort _newValue;

				#endregion


				#region Open instance properties

				public ushort OldValue { get { return _oldValue; } }

				public ushort NewValue { get { return _newValue; } }

				#endregion


				#region Constructors

				public CounterValueChangedEventArgs(ushort oldValue, ushort newValue)
				{
					_oldValue = oldValue;
					_newValue = newValue;
				} // Конструктор

				#endregion


				#region Methods from System.Object

				public override string ToString()
				{
					string oldVal = "OldValue: " + _oldValue.ToString();
					string newVal = "NewValue: " + _newValue.ToString();
					return oldVal + ", " + newVal;
				} // Метод System.Object.ToString()

				#endregion
			} // Класс CounterValueChangedEventArgs

			/// <summary>
			/// Thrown by the single-deletion handler when the matching counter is already zero,
			/// i.e. the list reported removing an alarm of a kind the counters hold none of.
			/// </summary>
			public class InvalidDeletionException : Exception
			{
				#region Constructors

				public InvalidDeletionException()
				{
				} // Конструктор

				#endregion
			} // Класс InvalidDeletionException


			// Типы делегатов событий класса CountInfo:
			public delegate void CounterValueChanged(Object sender, CounterValueChangedEventArgs e);


			#region Instance fields

			/// <summary>
			/// Per-kind counters, written directly only by the constructor and afterwards only
			/// through the private setters, so the change events and the total stay consistent.
			/// </summary>
			private ushort _ISOErrorsCount;
			private ushort _AlbyMessagesCount;
			private ushort _AlbyCycleErrorsCount;
			private ushort _AlbySystemErrorsCount;
			/// <summary>
			/// Running total; it moves only as a side effect of the per-kind setters, never on its
			/// own.
			/// </summary>
			private ushort _OverallCount;
			private AlarmsList _list;

			// Поля, реализующие события класса CountInfo:
			private CounterValueChanged _ISOErrorsCountChanged;
			private CounterValueChanged _AlbyMessagesCountChanged;
			private CounterValueChanged _AlbyCycleErrorsCountChanged;
			private CounterValueChanged _AlbySystemErrorsCountChanged;
			private CounterValueChanged _OverallCountChanged;

			#endregion


			#region Close instance properties

			public ushort ISOErrorsCount
			{
				get
				{
					return _ISOErrorsCount;
				} // get
				private set
				{
					ushort oldValue = _ISOErrorsCount;
					// The difference is taken in int so a decrement yields a negative number; e.g.
					// going from 3 to 2 gives -1.
					int valueChange = value - oldValue;
					if (valueChange == 0) return;

					_ISOErrorsCount = value;

					// Unlike the other three setters, this one raises its own event before
					// OverallCount moves, so an ISO handler reading OverallCount still sees the
					// previous total.
					if (_ISOErrorsCountChanged != null)
					{
						CounterValueChangedEventArgs e = new CounterValueChangedEventArgs(oldValue, value);
						_ISOErrorsCountChanged(this, e);
					} // if (_ISOErrorsCountChanged != null)

					// Casting -1 to ushort gives 65535, and adding that to a total of 5 wraps to 4
					// in the default unchecked context, so one += covers both growth and
					// shrinkage.
					OverallCount += (ushort)valueChange;
					return;
				} // set
			} // Св-во ISOErrorsCount

			public ushort AlbyMessagesCount
			{
				get
				{
					return _AlbyMessagesCount;
				} // get
				private set
				{
					ushort oldValue = _AlbyMessagesCount;
					int valueChange = value - oldValue;
					if (valueChange == 0) return;

					_AlbyMessagesCount = value;
					// The total is adjusted before this counter's event fires, so a handler
					// reading OverallCount sees the updated sum.
					OverallCount += (ushort)valueChange;

					if (_AlbyMessagesCountChanged != null)
					{
						CounterValueChangedEventArgs e = new CounterValueChangedEventArgs(oldValue, value);
						_AlbyMessagesCountChanged(this, e);
					} // if (_AlbyMessagesCountChanged != null)

					return;
				} // set
			} // Св-во AlbyMessagesCount

			public ushort AlbyCycleErrorsCount
			{
				get
				{
					return _AlbyCycleErrorsCount;
				} // get
				private set
				{
					ushort oldValue = _AlbyCycleErrorsCount;
					int valueChange = value - oldValue;
					if (valueChange == 0) return;

					_AlbyCycleErrorsCount = value;
					OverallCount += (ushort)valueChange;

					if (_AlbyCycleErrorsCountChanged != null)
					{
						CounterValueChangedEventArgs e = new CounterValueChangedEventArgs(oldValue, value);
						_AlbyCycleErrorsCountChanged(this, e);
					} // if (_AlbyCycleErrorsCountChanged != null)

					return;
				} // set
			} // Св-во AlbyCycleErrorsCount

			public ushort AlbySystemErrorsCount
			{
				get
				{
					return _AlbySystemErrorsCount;
				} // get
				private set
				{
					ushort oldValue = _AlbySystemErrorsCount;
					int valueChange = value - oldValue;
					if (valueChange == 0) return;

					_AlbySystemErrorsCount = value;
					OverallCount += (ushort)valueChange;

					if (_AlbySystemErrorsCountChanged != null)
					{
						CounterValueChangedEventArgs e = new CounterValueChangedEventArgs(oldValue, value);
						_AlbySystemErrorsCountChanged(this, e);
					} // if (_AlbySystemErrorsCountChanged != null)

					return;
				} // set
			} // Св-во AlbySystemErrorsCount

			public ushort OverallCount
			{
				get
				{
					return _OverallCount;
				} // get
				private set
				{
					ushort oldValue = _OverallCount;
					// Writing the same value again raises no total event.
					if (value == oldValue) return;

					_OverallCount = value;

					if (_OverallCountChanged != null)
					{
						CounterValueChangedEventArgs e = new CounterValueChangedEventArgs(oldValue, value);
						_OverallCountChanged(this, e);
					} // if (_OverallCountChanged != null)

					return;
				} // set
			} // Св-во OverallCount

			#endregion


			#region Constructors

		    /// <summary>
		    /// Counters start at zero and count only notifications raised after this subscription;
		    /// AlarmsList creates its CountInfo in its constructor while its list is still empty,
		    /// so nothing is missed there.
		    /// </summary>
		    public CountInfo(AlarmsList list)
			{
				if (list == null) throw new ArgumentNullException("list");

				// Инициализация полей:
				_ISOErrorsCount = 0;
				_AlbyMessagesCount = 0;
				_AlbyCycleErrorsCount = 0;
				_AlbySystemErrorsCount = 0;
				_OverallCount = 0;

				_list = list;

				// Подписываем экземпляр CountInfo на события его экземпляра AlarmsList, отвечающие за
				// обновление счётчиков аварий:
				_list.AlarmAdditionNotified += AlarmsList_AlarmAdded;
				_list.AlarmDeletionNotified += AlarmsList_AlarmDeleted;
				_list.MultipleAlarmsDeletionNotified += AlarmsList_MultipleAlarmsDeleted;

				return;
			} // Конструктор

			#endregion


			#region Methods

			/// <summary>
			/// Sums the counters whose bits are set in the mask; e.g. AlbyMessages |
			/// AlbyCycleErrors with 2 messages and 1 cycle error returns 3, and None returns 0.
			/// OverallCount is not consulted.
			/// </summary>
			public ushort GetCountOf(AlarmsMask mask)
			{
				ushort count = 0;
				if ((mask & AlarmsMask.ISOErrors) == AlarmsMask.ISOErrors) count += _ISOErrorsCount;
				if ((mask & AlarmsMask.AlbyMessages) == AlarmsMask.AlbyMessages) count += _AlbyMessagesCount;
				if ((mask & AlarmsMask.AlbyCycleErrors) == AlarmsMask.AlbyCycleErrors) count += _AlbyCycleErrorsCount;
				if ((mask & AlarmsMask.AlbySystemErrors) == AlarmsMask.AlbySystemErrors) count += _AlbySystemErrorsCount;

				return count;
			} // Метод GetCountOf()

			private void AlarmsList_AlarmAdded(Object sender, SingleAlarmAdditionEventArgs e)
			{
				// Any alarm that is not an ISOErrorAlarm is cast to AlbyAlarm, so another Alarm
				// subtype throws InvalidCastException here; Alby types outside the three cases
				// leave every counter unchanged.
				if (e.AddedAlarm is ISOErrorAlarm)
				{
					ISOErrorsCount += 1;
					return;
				}
				else
				{
					switch (((AlbyAlarm)e.AddedAlarm).Type)
					{
						case AlbyAlarmType.Message:
							AlbyMessagesCount += 1;
							break;
						case AlbyAlarmType.CycleError:
							AlbyCycleErrorsCount += 1;
							break;
						case AlbyAlarmType.SystemError:
							AlbySystemErrorsCount += 1;
							break;
					} // switch
				} // else

				return;
			} // Метод AlarmsList_AlarmAdded()

			private void AlarmsList_AlarmDeleted(Object sender, SingleAlarmDeletionEventArgs e)
			{
				if (e.DeletedAlarm is ISOErrorAlarm)
				{
					// Checked before decrementing so the ushort counter cannot wrap from 0 to
					// 65535; the same guard precedes each Alby case below.
					if (_ISOErrorsCount == 0) throw new InvalidDeletionException();
					ISOErrorsCount -= 1;
					return;
				}
				else
				{
					switch (((AlbyAlarm)e.DeletedAlarm).Type)
					{
						case AlbyAlarmType.Message:
							if (_AlbyMessagesCount == 0) throw new InvalidDeletionException();
							AlbyMessagesCount -= 1;
							break;
						case AlbyAlarmType.CycleError:
							if (_AlbyCycleErrorsCount == 0) throw new InvalidDeletionException();
							AlbyCycleErrorsCount -= 1;
							break;
						case AlbyAlarmType.SystemError:
							if (_AlbySystemErrorsCount == 0) throw new InvalidDeletionException();
							AlbySystemErrorsCount -= 1;
							break;
					} // switch
				} // else
			

				return;
			} // Метод AlarmsList_AlarmDeleted()

			private void AlarmsList_MultipleAlarmsDeleted(Object sender, MultipleAlarmsDeletionEventArgs e)
			{
				// Each set bit zeroes its counter through the setter, which shrinks OverallCount
				// by the old value; e.g. 3 messages out of a total of 5 leaves 2. Counters already
				// at zero raise nothing.
				if ((e.DeletionAlarmsMask & AlarmsMask.ISOErrors) == AlarmsMask.ISOErrors) ISOErrorsCount = 0;
				if ((e.DeletionAlarmsMask & AlarmsMask.AlbyMessages) == AlarmsMask.AlbyMessages) AlbyMessagesCount = 0;
				if ((e.DeletionAlarmsMask & AlarmsMask.AlbyCycleErrors) == AlarmsMask.AlbyCycleErrors) AlbyCycleErrorsCount = 0;
				if ((e.DeletionAlarmsMask & AlarmsMask.AlbySystemErrors) == AlarmsMask.AlbySystemErrors) AlbySystemErrorsCount = 0;
				return;
			} // Метод AlarmsList_MultipleAlarmsDeleted()

			#endregion


			#region Открытые экземплярные события класса CountInfo

			/// <summary>
			/// Each event is backed by a stored delegate field so the private setters can test it
			/// for null and invoke it directly.
			/// </summary>
			public event CounterValueChanged ISOErrorsCountChanged
			{
				add
				{
					_ISOErrorsCountChanged += value;
					return;
				} // add
				remove
				{
					_ISOErrorsCountChanged -= value;
					return;
				} // remove
			} // Событие ISOErrorsCountChanged

			public event CounterValueChanged AlbyMessagesCountChanged
			{
				add
				{
					_AlbyMessagesCountChanged += value;
					return;
				} // add
				remove
				{
					_AlbyMessagesCountChanged -= value;
					return;
				} // remove
			} // Событие AlbyMessagesCountChanged

			public event CounterValueChanged AlbyCycleErrorsCountChanged
			{
				add
				{
					_AlbyCycleErrorsCountChanged += value;
					return;
				} // add
				remove
				{
					_AlbyCycleErrorsCountChanged -= value;
					return;
				} // remove
			} // Событие AlbyCycleErrorsCountChanged

			public event CounterValueChanged AlbySystemErrorsCountChanged
			{
				add
				{
					_AlbySystemErrorsCountChanged += value;
					return;
				} // add
				remove
				{
					_AlbySystemErrorsCountChanged -= value;
					return;
				} // remove
			} // Событие AlbySystemErrorsCountChanged

			public event CounterValueChanged OverallCountChanged
			{
				add
				{
					_OverallCountChanged += value;
					return;
				} // add
				remove
				{
					_OverallCountChanged -= value;
					return;
				} // remove
			} // Событие OverallCountChanged

			#endregion


			#region Methods from System.Object

			/// <summary>
			/// Produces e.g. "ISOErrors: 0, AlbyMessages: 2, AlbyCycleErrors: 1, AlbySystemErrors:
			/// 0, OverallCount: 3"; AlarmsList.ToString embeds this text.
			/// </summary>
			public override string ToString()
			{
				const String SEPARATOR = ", ";
				String ISOErrors = "ISOErrors: " + _ISOErrorsCount.ToString();
				String albyMessages = "AlbyMessages: " + _AlbyMessagesCount.ToString();
				String cyclErrors = "AlbyCycleErrors: " + _AlbyCycleErrorsCount.ToString();
				String sysErrors = "AlbySystemErrors: " + _AlbySystemErrorsCount.ToString();
				String overall = "OverallCount: " + _OverallCount.ToString();
				return ISOErrors + SEPARATOR + albyMessages + SEPARATOR + cyclErrors + 
						SEPARATOR + sysErrors + SEPARATOR + overall;
			} // Метод System.Object.ToString()

			#endregion
		} // Класс CountInfo


		// Типы делегатов событий класса AlarmsList:
		public delegate void AlarmAdditionNotifiedHandler(Object sender, SingleAlarmAdditionEventArgs e);
		public delegate void AlarmDeletionNotifiedHandler(Object sender, SingleAlarmDeletionEventArgs e);
		public delegate void MultipleAlarmsDeletionNotifiedHandler(Object sender, MultipleAlarmsDeletionEventArgs e);


		/// <summary>
		/// Chosen in the AlarmsList constructor from the application's AlarmsHaveState; under
		/// LikeStatuses Remove(AlbyAlarm) only asks the CNC interface to remove the alarm and the
		/// entry leaves the list when the deletion notification comes back, while under
		/// LikeWarningSignals the entry is removed from the list directly.
		/// </summary>
		private enum AlbyAlarmManagement
		{
			LikeWarningSignals,
			LikeStatuses
		} // Перечисление AlbyAlarmManagement
	} // Класс AlarmsList
} // Пространство имён ISOCNC.Controls
