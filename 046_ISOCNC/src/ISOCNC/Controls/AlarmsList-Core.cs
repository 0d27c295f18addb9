using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using RalneVo.Base.AlbatrosOLEInterface;


namespace ISOCNC.Controls
{
	public partial class AlarmsList : IEnumerable<Alarm>, IDisposable
	{
		#region Open static methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Boolean IsSingleAlarmType(AlarmsMask maskedType)
		{
			// True only for exactly one flag. None and any combination of flags return false.
			return	
				maskedType == AlarmsMask.ISOErrors ||
				maskedType == AlarmsMask.AlbyMessages ||
				maskedType == AlarmsMask.AlbyCycleErrors ||
				maskedType == AlarmsMask.AlbySystemErrors;
        } // Метод IsSingleAlarmType()

		#endregion


		#region Instance fields

		/// <summary>
		/// Alarms kept in arrival order. GetLastAlarms scans from the end, relying on this order to
		/// find the newest alarms.
		/// </summary>
		private List<Alarm> _aList; // Список аварий

		private AlbyApplication _app; // Интерфейс к ЧПУ

		private CountInfo _cInfo; // Высокоуровневая инфо о счётчиках аварий, находящихся в данном экз. AlarmsList
		private AlbyAlarmManagement _alarmManagement;

		/// <summary>
		/// Only alarms whose module number matches this value are added or removed through
		/// interface notifications.
		/// </summary>
		private UInt16 _moduleNumber;

		// Поля, реализующие декларированные события класса AlarmsList:
		private AlarmAdditionNotifiedHandler _alarmAdditionNotified;
		private AlarmDeletionNotifiedHandler _alarmDeletionNotified;
		private MultipleAlarmsDeletionNotifiedHandler _massAlarmDeletionNotified;

		#endregion


		#region Open instance properties

		public CountInfo Counts
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _cInfo;
			} // get
		} // Св-во Counts

		public Alarm this[int indx]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _aList[indx];
			} // get
		} // Индексатор this [int]

		#endregion


		#region Constructors

		/// <summary>
		/// Subscribes to the interface before CountInfo is created. An interface event raised in
		/// between would change the list without updating the counters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AlarmsList(AlbyApplication thisApp, UInt16 thisModuleNumber)
		{
			// Проверка формальных параметров:
			if (thisApp == null) throw new ArgumentNullException("thisApp");

			// Инициализация полей:
			_aList = new List<Alarm>();
			_app = thisApp;
			_moduleNumber = thisModuleNumber;

			// Подписываем экземпляр AlarmsList на события экземпляра AlbyApplication, отвечающие за
			// появление новых аварий в экземпляре AlarmsList и последующую синхронизацию с интерфейсом к ЧПУ:
			_app.AlarmAdditionNotified += Album_AlarmAdded;
			_app.AlarmDeletionNotified += Album_AlarmDeleted;
			_app.AllSystemErrorsDeletionNotified += Album_AllSystemErrorsDeleted;
			_app.AllMessagesDeletionNotified += Album_AllMessagesDeleted;

			// Инициализация полей:
			_cInfo = new CountInfo(this);
			_alarmManagement = thisApp.AlarmsHaveState ? 
									AlbyAlarmManagement.LikeStatuses : 
									AlbyAlarmManagement.LikeWarningSignals;

		    return;

		} // Конструктор AlarmsList(AlbyApplication, UInt16)


        /// <summary>
        /// Same as the two-argument constructor, with module number 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AlarmsList(AlbyApplication thisApp)
        { 
			// Проверка формальных параметров:
			if (thisApp == null) throw new ArgumentNullException("thisApp");

			// Инициализация полей:
            _aList = new List<Alarm>();
            _app = thisApp;
            _moduleNumber = 0;

			// Подписываем экземпляр AlarmsList на события экземпляра AlbyApplication, отвечающие за
			// появление новых аварий в экземпляре AlarmsList и последующую синхронизацию с интерфейсом к ЧПУ:
            _app.AlarmAdditionNotified += Album_AlarmAdded;
            _app.AlarmDeletionNotified += Album_AlarmDeleted;
            _app.AllSystemErrorsDeletionNotified += Album_AllSystemErrorsDeleted;
            _app.AllMessagesDeletionNotified += Album_AllMessagesDeleted;

            // Инициализация полей:
            _cInfo = new CountInfo(this);
            _alarmManagement = thisApp.AlarmsHaveState ?
                                    AlbyAlarmManagement.LikeStatuses :
                                    AlbyAlarmManagement.LikeWarningSignals;

		    return;
        } // Конструктор AlarmsList(AlbyApplication)

	#endregion


	#region Methods

		/// <summary>
		/// ISO alarms are client-side only. They are added directly and are never sent to the
		/// controller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(ISOErrorAlarm newAlarm)
		{
			_aList.Add(newAlarm);
			OnAlarmAddition(ActionPerformer.Client, newAlarm);

			return; // Метод Add(ISOErrorAlarm)
		} // Метод Add()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(ISOErrorAlarm deleteAlarm)
		{
            Remove(deleteAlarm, ActionPerformer.Client);

			return; // Метод Remove(ISOErrorAlarm)
		} // Метод Remove(ISOErrorAlarm)

		/// <summary>
		/// With LikeStatuses, only the controller is asked to remove the alarm, and the list entry
		/// goes away when its deletion notification comes back. With LikeWarningSignals, the entry
		/// is removed locally and the controller is not called. Any type other than Message or
		/// CycleError is treated as a system error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(AlbyAlarm deleteAlarm)
		{
			// Действия по удалению сигнализации с ЧПУ:
            if (_alarmManagement == AlbyAlarmManagement.LikeStatuses)
            {
                switch (deleteAlarm.Type)
                {
                    case AlbyAlarmType.Message:
                        _app.RemoveMessage(deleteAlarm.AlarmNumber);
                        break;
                    case AlbyAlarmType.CycleError:
                        _app.RemoveErrCyc(deleteAlarm.AlarmNumber);
                        break;
                    default:
                        _app.RemoveErrSys(deleteAlarm.AlarmNumber);
                        break;
                } // switch
            } // if (сигнализация ЧПУ управляется состояниями)

			// Удаление сигнализации из списка:
			if (_alarmManagement == AlbyAlarmManagement.LikeWarningSignals)
				Remove(deleteAlarm, ActionPerformer.Client);

			return; // Метод Remove(AlbyAlarm)
		} // Метод Remove(AlbyAlarm)

		/// <summary>
		/// Returns a fresh copy, so callers can keep or change it without affecting this list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Alarm> GetActualAlarmList()
		{
            List<Alarm> actualAlarms = new List<Alarm>();

            // Перебираем копию списка, чтобы обеспечить безопасное выполнение метода
            // при возникновении асинхронных событий добавления/удаления аварий:
            
            List<Alarm> listSnapshot = new List<Alarm>(_aList);

			foreach (Alarm alarm in listSnapshot)
			{
                actualAlarms.Add(alarm);
			} // foreach (Alarm alarm in listSnapshot)

            return actualAlarms;
        } // Метод GetActualAlarmList()

		/// <summary>
		/// Scans from the newest alarm backwards and stops once both results are found. Either
		/// result is null when no match exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetLastAlarms(Boolean measureAsErrors, out Alarm lastErrorMessage, out Alarm lastMessage)
		{
			if (_aList.Count > 0)
			{
				if (measureAsErrors)
				{
					lastErrorMessage = null;
					lastMessage = null;

					Boolean foundError = false;
					Boolean foundMessage = false;

					for (int alarmIndx = _aList.Count - 1; alarmIndx > -1; alarmIndx--)
					{
						if (!foundError)
						{
							Alarm alarm = _aList[alarmIndx];
							if (alarm is AlbyAlarm && ((AlbyAlarm)alarm).Type == AlbyAlarmType.CycleError)
							{
								foundError = true;
								lastErrorMessage = alarm;
							} // if ((alarm is AlbyAlarm) && (((AlbyAlarm)alarm).Type == AlbyAlarmType.CycleError))
						} // if (!foundError)

						if (!foundMessage)
						{
							Alarm alarm = _aList[alarmIndx];
							if (alarm is AlbyAlarm && ((AlbyAlarm)alarm).Type == AlbyAlarmType.Message)
							{
								foundMessage = true;
								lastMessage = alarm;
							} // if ((alarm is AlbyAlarm) && (((AlbyAlarm)alarm).Type == AlbyAlarmType.Message))
						} // if (!foundMessage)

						// Выход из цикла после обнаружения обеих искомых аварий:
						if (foundError && foundMessage) 
							break;
				    } // for
				} // if (считаем все аварии за ошибки)
				else
				{
					// Выполняется, когда среди сигнализаций раздельно отслеживаются сообщения и ошибки.
					lastErrorMessage = null;
					lastMessage = null;

					Boolean foundError = false;
					Boolean foundMessage = false;

					for (int alarmIndx = _aList.Count - 1; alarmIndx > -1; alarmIndx--)
					{
						if (!foundError)
						{
							Alarm alarm = _aList[alarmIndx];
							if (alarm is AlbyAlarm && ((AlbyAlarm)alarm).Type == AlbyAlarmType.CycleError)
							{
								foundError = true;
								lastErrorMessage = alarm;
							} // if ((alarm is AlbyAlarm) && (((AlbyAlarm)alarm).Type == AlbyAlarmType.CycleError))
						} // if (!foundError)
						if (!foundMessage)
						{
							Alarm alarm = _aList[alarmIndx];
							if (alarm is AlbyAlarm && ((AlbyAlarm)alarm).Type == AlbyAlarmType.Message)
							{
								foundMessage = true;
								lastMessage = alarm;
							} // if ((alarm is AlbyAlarm) && (((AlbyAlarm)alarm).Type == AlbyAlarmType.Message))
						} // if (!foundMessage)

						if (foundError && foundMessage)
							break;
				    } // for
				} // else (раздельное отслеживание сообщений и ошибок)
			} // if (_aList.Count > 0)
			else
			{
				lastErrorMessage = null;
				lastMessage = null;
			} // if (_aList.Count == 0)

			return; // Метод GetLastAlarms()
		} // Метод GetLastAlarms()


		/// <summary>
		/// Matches by reference, not by value, and removes only the first occurrence. Returns false
		/// when nothing matched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Boolean Remove(Alarm deleteAlarm, ActionPerformer performer)
		{
			Boolean somethingWasDeleted = false;

			if (deleteAlarm is ISOErrorAlarm)
			{
				for (int alarmIndx = 0; alarmIndx < _aList.Count; alarmIndx++)
				{
					if (_aList[alarmIndx] == deleteAlarm)
					{
						_aList.RemoveAt(alarmIndx);
						somethingWasDeleted = true;

						OnAlarmDeletion(performer, deleteAlarm);

						break;
					} // if (_aList[alarmIndx] == alarm)
				} // for (int alarmIndx = 0; alarmIndx < _aList.Count; alarmIndx++)
			} // if (deleteAlarm is ISOError)
			else if (deleteAlarm is AlbyAlarm)
			{
                AlbyAlarm deleteAlbyAlarm = (AlbyAlarm)deleteAlarm;
                // An empty Code together with Info -1 means "delete every alarm of this type for
                // this module" rather than one specific alarm.
                if (deleteAlbyAlarm.Code == "" && deleteAlbyAlarm.Info == -1) // Удаление всех аварий выбранного типа
                {
                    int counter = _aList.Count;
                    // Walks from the end, so RemoveAt does not shift entries that have not been
                    // visited yet. Each removal raises its own deletion event.
                    for (int i = 0; i < counter; i++)
                    {
                        AlbyAlarm a = _aList[counter - 1 - i] as AlbyAlarm;
                        if (a != null && deleteAlbyAlarm.Type == a.Type &&
                            deleteAlbyAlarm.ModuleNumber == _moduleNumber && a.ModuleNumber == _moduleNumber)
                        {
                            _aList.RemoveAt(counter - 1 - i);
                            OnAlarmDeletion(performer, a);
                        }
                    }
                    // Reported as true even when no alarm matched.
                    somethingWasDeleted = true;
                }
                else
                {
				for (int alarmIndx = 0; alarmIndx < _aList.Count; alarmIndx++)
				{
					if (_aList[alarmIndx] == deleteAlarm)
					{
						// An alarm from another module is found but left in place, and the method
						// returns false.
						if (deleteAlbyAlarm.ModuleNumber != _moduleNumber) break;

						_aList.RemoveAt(alarmIndx);
						somethingWasDeleted = true;

						OnAlarmDeletion(performer, deleteAlarm);

						break;
					} // if (_aList[alarmIndx] == alarm)
				} // for (int alarmIndx = 0; alarmIndx < _aList.Count; alarmIndx++)
			}
			} // if (deleteAlarm is AlbyAlarm)

			return somethingWasDeleted; // Метод Remove(Alarm, ActionPerformer)
		} // Метод Remove(Alarm, ActionPerformer)

		/// <summary>
		/// Removes every alarm of the given type and module, raising a deletion event for each one.
		/// The index advances only when nothing was removed, because RemoveAt shifts the next entry
		/// into the current slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private UInt16 DeleteAlarmsBy(AlbyAlarmType targetType, UInt16 targetModuleNumber)
		{
			UInt16 deletedCount = 0;

			int alarmIndx = 0;
			while (alarmIndx < _aList.Count)
			{
				Boolean deleted = false; // Если удалось удалить очередную аварию
				AlbyAlarm testAlbyAlarm = _aList[alarmIndx] as AlbyAlarm;

				if ((testAlbyAlarm != null) && (testAlbyAlarm.ModuleNumber == targetModuleNumber) && 
						(testAlbyAlarm.Type == targetType))
				{
					_aList.RemoveAt(alarmIndx);
					deleted = true;

					deletedCount += 1;
					OnAlarmDeletion(ActionPerformer.Albatros, testAlbyAlarm);
				} // if ((testAlbyAlarm != null) && (testAlbyAlarm.ModuleNumber == number) && (testAlbyAlarm.Type == type))

				if (!deleted) alarmIndx++;
			} // while (alarmIndx < _aList.Count)

			return deletedCount;
        } // Метод DeleteAlarmsBy()


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Album_AlarmAdded(Object sender, RalneVo.Base.AlbatrosOLEInterface.AlbyApplication.AlarmAdditionNotifyEventArgs e)
        {
            // The alarm is built before the module check, so alarms from other modules are created
            // and then discarded.
            AlbyAlarm alarmToAdd = new AlbyAlarm(e);
            if (((AlbyAlarmKernelData)e.AddedAlarm).ModuleNumber == _moduleNumber)
            {
                _aList.Add(alarmToAdd);
                OnAlarmAddition(ActionPerformer.Albatros, alarmToAdd);
            }
            return;

        } // Метод Album_AlarmAdded()


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Album_AlarmDeleted(Object sender, AlbyApplication.AlarmDeletionNotifyEventArgs e)
        {
            // A new AlbyAlarm is built from the event. Unless the AlbyAlarm constructor gives it
            // the Code "" and Info -1 wildcard, the reference match in Remove can never find an
            // existing list entry.
            AlbyAlarm deleteAlbyAlarm = new AlbyAlarm(e);
            if (e.DeletedAlarm.ModuleNumber == _moduleNumber)
            {
                Remove(deleteAlbyAlarm, ActionPerformer.Albatros);
            }
            return;

        } // Метод Album_AlarmDeleted()


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Album_AllSystemErrorsDeleted(Object sender, AlbyApplication.AlarmNotifyEventArgs e)
        {
            // A notification for all system errors clears CycleError alarms and reports the
            // AlbyCycleErrors mask.
            DeleteAlarmsBy(AlbyAlarmType.CycleError, _moduleNumber);

            // Raised after the individual deletions, so CountInfo resets a counter that should
            // already be at zero.
            OnMultipleAlarmsDeletion(ActionPerformer.Albatros, AlarmsMask.AlbyCycleErrors);

            return;
        } // Метод Album_AllSystemErrorsDeleted()

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Album_AllMessagesDeleted(Object sender, AlbyApplication.AlarmNotifyEventArgs e)
        {
            DeleteAlarmsBy(AlbyAlarmType.Message, _moduleNumber);

            OnMultipleAlarmsDeletion(ActionPerformer.Albatros, AlarmsMask.AlbyMessages);

            return;

        } // Метод Album_AllMessagesDeleted()

		#endregion


		#region Открытые экземплярные события класса AlarmsList

		public event AlarmAdditionNotifiedHandler AlarmAdditionNotified
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				_alarmAdditionNotified += value;
                return;
			} // add
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				_alarmAdditionNotified -= value;
                return;
			} // remove
		} // Событие AlarmAdditionNotified

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAlarmAddition(ActionPerformer performer, Alarm addedAlarm)
		{
			if (_alarmAdditionNotified != null)
			{
				SingleAlarmAdditionEventArgs e = new SingleAlarmAdditionEventArgs(performer, addedAlarm);
				_alarmAdditionNotified(this, e);
			} // if (_alarmAdditionNotified != null)

			return;
		} // Метод OnAlarmAddition()


		public event AlarmDeletionNotifiedHandler AlarmDeletionNotified
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				_alarmDeletionNotified += value;
				return;
			} // add
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				_alarmDeletionNotified -= value;
				return;
			} // remove
		} // Событие AlarmDeletionNotified

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAlarmDeletion(ActionPerformer performer, Alarm deletedAlarm)
		{
			if (_alarmDeletionNotified != null)
			{
				SingleAlarmDeletionEventArgs e = new SingleAlarmDeletionEventArgs(performer, deletedAlarm);
				_alarmDeletionNotified(this, e);
			} // if (_alarmDeletionNotified != null)

			return;
		} // Метод OnAlarmDeletion()


		public event MultipleAlarmsDeletionNotifiedHandler MultipleAlarmsDeletionNotified
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				_massAlarmDeletionNotified += value;
				return;
			} // add
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				_massAlarmDeletionNotified -= value;
				return;
			} // remove
		} // Событие MultipleAlarmsDeletionNotified

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMultipleAlarmsDeletion(ActionPerformer performer, AlarmsMask deletionMask)
		{
			if (_massAlarmDeletionNotified != null)
			{
				MultipleAlarmsDeletionEventArgs e = 
					new MultipleAlarmsDeletionEventArgs(performer, deletionMask);
				_massAlarmDeletionNotified(this, e);
			} // if (_massAlarmDeletionNotified != null)

			return;
		} // Метод OnMultipleAlarmsDeletion()

		#endregion


		#region Методы из System.Collections.Generic.IEnumerable<Alarm> 

		/// <summary>
		/// Enumerates the live list, so adding or removing alarms during enumeration throws
		/// InvalidOperationException. Use GetActualAlarmList to get a copy instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator<Alarm> GetEnumerator()
		{
			foreach (Alarm alarm in _aList) yield return alarm;
			yield break;
		} // Метод IEnumerable<Alarm>.GetEnumerator()

		[MethodImpl(MethodImplOptions.NoInlining)]
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			throw new NotImplementedException("using IEnumerable members is forbidden");
		} // Метод IEnumerable.GetEnumerator()


		/// <summary>
		/// Detaches from the interface so that it no longer keeps this list alive or changes it.
		/// The list and its counters are left as they are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			_app.AlarmAdditionNotified -= Album_AlarmAdded;
            _app.AlarmDeletionNotified -= Album_AlarmDeleted;
            _app.AllSystemErrorsDeletionNotified -= Album_AllSystemErrorsDeleted;
            _app.AllMessagesDeletionNotified -= Album_AllMessagesDeleted;

			return;
		} // Метод Dispose()

		#endregion


		#region Methods from System.Object

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override String ToString()
		{
			return "Session alarm counters: " + _cInfo + ", " + "Alby alarm management: " + _alarmManagement;
		} // Метод System.Object.ToString()

		#endregion
	} // Класс AlarmsList
} // Пространство имён ISOCNC.Controls
