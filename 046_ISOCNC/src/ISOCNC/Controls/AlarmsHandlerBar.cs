using System;
using System.Drawing;
using System.Windows.Forms;
using ISOCNC.Controls.Properties;
using Infragistics.Win.UltraWinToolTip;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;
using RalneVo.Base.AlbatrosOLEInterface;

namespace ISOCNC.Controls
{
	/// <summary>
	/// Mostra due barre di testo con le informazioni di allarme. Quelle relative a messaggi e cicli di Alby sono inserite
	/// nella stessa barra, quelle relative agli errori di sistema sono inserite nella barra inferiore.
	/// <para>
	/// È possibile scegliere la modalità di visualizzazioni
	/// </para></summary>
	public class AlarmsHandlerBar : UserControl, IDisposable
	{
		protected static class DebugInfo
		{
			/// <summary>
			/// Both flags start off. They are internal and static, so they apply to every instance
			/// of the bar.
			/// </summary>
			internal static Boolean TraceEnabled = false;
			internal static Boolean LogEnabled = false;
		}

		/// <summary>
		/// Gestisce gli allarmi segnalati
		/// </summary>
		private AlarmsList alarmsList;

		/// <summary>
		/// Indica se il componente può essere inizializzato con il metodo <see cref="AlarmsHandlerBar.Inizialize(AlbyApplication,ushort)"/>.
		/// </summary>
		private Boolean _initializable;

		/// <summary>
		/// Modalità di gestione e visualizzazione degli allarmi
		/// </summary>
		private VisualizationMode _mode;

		#region Metodi delegati (thread-safe)
		/// <summary>
		/// Richiede l'assegnamento del valore <paramref name="propertyValueToSet"/> all'oggetto indicato
		/// </summary>
		private delegate void SetTextDelegate(RCPTextBox obj, String propertyValueToSet);
		#endregion Metodi delegati (thread-safe)

		#region Metodi delegati (anti-redundancy)
		/// <summary>
		/// Richiede l'aggiornamento del testo scorrevole
		/// </summary>
		private SetTextDelegate rp_textToShow_set;
		#endregion Metodi delegati (anti-redundancy)

		#region Controlli
		/// <summary>
		/// Gestisce i tooltip dei tasti di anteprima
		/// </summary>
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager _ultraToolTipManager;

		/// <summary>
		/// Contiene le informazioni di visualizzazione per i messaggi di Alby e i cicli in errore
		/// </summary>
		private RCPTextBox _messagesAndCyclesInfoBar;

		/// <summary>
		/// Contiene le informazioni di visualizzazione per gli errori interni
		/// </summary>
		private RCPTextBox _systemErrorsInfoBar;
		
		/// <summary>
		/// Pannello che contiene il tasto degli errori di compilazione degli ISO
		/// </summary>
		private RoundedCornersPanel _rcpErrorIndicator;

		/// <summary>
		/// Tasto per la visualizzazione degli errori di compilazione degli ISO
		/// </summary>
		private RCPTextAndImageButton _isoErrorsButton;
		
		/// <summary>
		/// Pannello che contiene i tasti di messaggi, errori di ciclo ed errori di sistema
		/// </summary>
		private RoundedCornersPanel _rcpMessagesIndicator;

		/// <summary>
		/// Tasto per la visualizzazione dei messaggi
		/// </summary>
		private RCPTextAndImageButton _messagesButton;

		/// <summary>
		/// Tasto per la visualizzazione degli errori di ciclo
		/// </summary>
		private RCPTextAndImageButton _cycleErrorsButton;

		/// <summary>
		/// Tasto per la visualizzazione degli errori di sistema
		/// </summary>
		private RCPTextAndImageButton _systemErrorsButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion Controlli

		/// <summary>
		/// Inizializza una nuova barra di allarmi
		/// </summary>
		public AlarmsHandlerBar()
		{
			InitializeComponent();
			_initializable = true;

			// Default mode, used unless Inizialize is given another one or Mode is set.
			_mode = VisualizationMode.CycleAndMessage;
		}

		/// <summary>
		/// Inizializza il componente alla modalità corretta e, se necessario, 
		/// all'indirizzo di memoria PLC
		/// </summary>
		public void Inizialize(AlbyApplication plcApp , VisualizationMode mode, UInt16 plcMemoryAddress)
		{
			// The mode is stored even when the component is not initializable. In that case the
			// colours are not updated.
			_mode = mode;
			Inizialize(plcApp, plcMemoryAddress);
		}

		/// <summary>
		/// Inizializza il componente all'indirizzo di memoria PLC voluto
		/// </summary>
		public void Inizialize(AlbyApplication plcApp, UInt16 plcMemoryAddress)
		{
			// Esce se il componente non è inizializzabile
			if (!_initializable)
				return;

			// Checked before any colour or list is touched, so a null application leaves the
			// control unchanged.
			if(plcApp == null)
				throw new ArgumentNullException (StringTable.yr(2674));

			if(_mode == VisualizationMode.CycleAndMessage)
			{
				// Colours are applied only here. A mode other than the two handled leaves the grey
				// background set in the designer.
				_messagesAndCyclesInfoBar.BackgroundColor1 = Color.Yellow;
				_messagesAndCyclesInfoBar.BackgroundColor2 = Color.Yellow;

				_systemErrorsInfoBar.BackgroundColor1 = Color.Green;
				_systemErrorsInfoBar.BackgroundColor2 = Color.Green;
			}
			else if(_mode ==  VisualizationMode.TwoMessages)
			{
				_messagesAndCyclesInfoBar.BackgroundColor1 = Color.LightGreen;
				_messagesAndCyclesInfoBar.BackgroundColor2 = Color.LightGreen;

				_systemErrorsInfoBar.BackgroundColor1 = Color.Green;
				_systemErrorsInfoBar.BackgroundColor2 = Color.Green;

			}
				

			// Inizializza la lista degli allarmi
			ReleaseAlarmsList();
			alarmsList = new AlarmsList(plcApp, plcMemoryAddress);
			// Addition and deletion refresh the text bars. The four counter events below drive the
			// button lamps.
			alarmsList.AlarmAdditionNotified += new AlarmsList.AlarmAdditionNotifiedHandler(this.ManageAlarmAdditionNotified);
			alarmsList.AlarmDeletionNotified += new AlarmsList.AlarmDeletionNotifiedHandler(this.ManageAlarmDeletionNotified);
			alarmsList.Counts.ISOErrorsCountChanged += new AlarmsList.CountInfo.CounterValueChanged(this.ManageISOErrorsCountChanged);
			alarmsList.Counts.AlbyMessagesCountChanged += new AlarmsList.CountInfo.CounterValueChanged(this.ManageAlbyMessagesCountChanged);
			alarmsList.Counts.AlbyCycleErrorsCountChanged += new AlarmsList.CountInfo.CounterValueChanged(this.ManageAlbyCycleErrorsCountChanged);
			alarmsList.Counts.AlbySystemErrorsCountChanged += new AlarmsList.CountInfo.CounterValueChanged(this.ManageAlbySystemErrorsCountChanged);

			// Crea i delegati di allarme
			rp_textToShow_set = new SetTextDelegate(this.RequestTextToShowPropertyAssignment);

		}

		/// <summary>
		/// Restituisce il tipo dell'allarme passato
		/// </summary>
		public AlarmsList.AlarmsMask GetAlarmType(Alarm alarm)
		{
			if(alarm is ISOErrorAlarm)
				return AlarmsList.AlarmsMask.ISOErrors;

			// Anything that is not an ISOErrorAlarm is cast to AlbyAlarm. Any other Alarm subtype
			// makes this cast throw InvalidCastException.
			AlbyAlarm albyAlarm = (AlbyAlarm) alarm;

			switch(albyAlarm.Type)
			{
				case AlbyAlarmType.Message:
					return AlarmsList.AlarmsMask.AlbyMessages;

				case AlbyAlarmType.CycleError:
					return AlarmsList.AlarmsMask.AlbyCycleErrors;

				// Every Alby type other than Message and CycleError counts as a system error.
				default:
					return AlarmsList.AlarmsMask.AlbySystemErrors;
			}
		}

		#region Rimozione allarmi
		/// <summary>
		/// Rimuove tutti i messaggi Alby
		/// </summary>
		public Boolean RemoveAllMessages(out String errorMessage)
		{
			errorMessage = "";

			try
			{
				// Crea una lista di allarmi ai quali appartengono tutti i messaggi
				System.Collections.Generic.List<AlbyAlarm> alarms = new System.Collections.Generic.List<AlbyAlarm>();
				// Matching alarms are collected first and removed in a second pass. This way the
				// list is not changed while it is being enumerated.
				foreach(Alarm alarm in alarmsList)
				{
					if(alarm is AlbyAlarm)
					{
						AlbyAlarm albyAlarm = (AlbyAlarm) alarm;
						if(albyAlarm.Type == AlbyAlarmType.Message)
						{
							alarms.Add(albyAlarm);
						}
					}
				}
				// Rimuove tutti questi messaggi
				for(int i=0; i<alarms.Count; i++)
				{
					alarmsList.Remove(alarms[i]);
				}
				// Returns true also when no alarm matched.
				return true;
			}

			catch (Exception ex)
			{
				// Alarms removed before the failure stay removed. The caller gets only the
				// exception message.
				errorMessage = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Rimuove tutti gli errori di ciclo Alby
		/// </summary>
		public Boolean RemoveAllCycleErrors(out String errorMessage)
		{
			errorMessage = "";

			try
			{
				// Crea una lista di allarmi ai quali appartengono tutti gli errori di ciclo
				System.Collections.Generic.List<AlbyAlarm> alarms = new System.Collections.Generic.List<AlbyAlarm>();
				foreach(Alarm alarm in alarmsList)
				{
					if(alarm is AlbyAlarm)
					{
						AlbyAlarm albyAlarm = (AlbyAlarm) alarm;
						if(albyAlarm.Type == AlbyAlarmType.CycleError)
						{
							alarms.Add(albyAlarm);
						}
					}
				}
				// Rimuove tutti gli errori di ciclo
				for(int i=0; i<alarms.Count; i++)
				{
					alarmsList.Remove(alarms[i]);
				}
				return true;
			}

			catch (Exception ex)
			{
				errorMessage = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Rimuove tutti gli errori di sistema
		/// </summary>
		public Boolean RemoveAllSystemErrors(out String errorMessage)
		{
			errorMessage = "";

			try
			{
				// Crea una lista di allarmi ai quali appartengono tutti gli errori di sistema
				System.Collections.Generic.List<AlbyAlarm> alarms = new System.Collections.Generic.List<AlbyAlarm>();
				foreach(Alarm alarm in alarmsList)
				{
					if(alarm is AlbyAlarm)
					{
						AlbyAlarm albyAlarm = (AlbyAlarm) alarm;
						if(albyAlarm.Type == AlbyAlarmType.SystemError)
						{
							alarms.Add(albyAlarm);
						}
					}
				}
				// Rimuove tutti gli errori di sistema
				for(int i=0; i<alarms.Count; i++)
				{
					alarmsList.Remove(alarms[i]);
				}
				return true;
			}

			catch (Exception ex)
			{
				errorMessage = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Rimuove tutti gli errori di compilazione ISO
		/// </summary>
		public Boolean RemoveAllISOErrors(out String errorMessage)


		{
			errorMessage = "";

			try
			{
				// Crea una lista di allarmi ai quali appartengono tutti i messaggi
				System.Collections.Generic.List<ISOErrorAlarm> alarms = new System.Collections.Generic.List<ISOErrorAlarm>();
				foreach(Alarm alarm in alarmsList)
				{
					if(alarm is ISOErrorAlarm)
					{
						ISOErrorAlarm isoErrorAlarm = (ISOErrorAlarm) alarm;
						alarms.Add(isoErrorAlarm);
					}
				}
				// Rimuove tutti questi messaggi
				for(int i=0; i<alarms.Count; i++)
				{
					alarmsList.Remove(alarms[i]);
				}
				return true;
			}

			catch (Exception ex)
			{
				errorMessage = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Rimuove tutti gli errori
		/// </summary>
		public Boolean RemoveAllErrors(out String errorMessage)
		{
			errorMessage = "";

			try
			{
				// Rimuove tutti i messaggi
				if (!RemoveAllMessages(out errorMessage))
					return false;

				// Rimuove tutti gli errori di ciclo
				if (!RemoveAllCycleErrors(out errorMessage))
					return false;

				// Rimuove tutti gli errori di sistema
				if (!RemoveAllSystemErrors(out errorMessage))
					return false;

				// Rimuove tutti gli errori i compilazione ISO
				if (!RemoveAllISOErrors(out errorMessage))
					return false;

				return true;
			}
			catch (Exception ex)
			{
				errorMessage = ex.Message;
				return false;
			}
		}
		#endregion Rimozione allarmi
		#region Metodi privati
		private String GetPreviewButtonToolTipTitle(AlarmsList.AlarmsMask mask)
		{
			switch(mask)
			{
				case AlarmsList.AlarmsMask.ISOErrors:
					return StringTable.yr(4294);

				case AlarmsList.AlarmsMask.AlbyMessages:
					return StringTable.yr(4320);

				case AlarmsList.AlarmsMask.AlbyCycleErrors:
					return StringTable.yr(4350);

				case AlarmsList.AlarmsMask.AlbySystemErrors:
					return StringTable.yr(4376);
			}

			// Reached for a combined or unknown mask. The mask value is carried in the exception
			// as a 16-bit number.
			throw new InvalidAlarmTypeException((Int16) mask);
		}

		private void ShowPreviewButtonToolTip(AlarmsList.AlarmsMask mask, String toolTipText)
		{
			// The mask must name exactly one alarm type. A combined mask throws before any tooltip
			// is built.
			if(!AlarmsList.IsSingleAlarmType(mask))
				throw new ArgumentException(StringTable.yr(4404), new InvalidAlarmTypeException((Int16) mask) );

			RCPTextAndImageButton button = GetButtonForAlarmType(mask);
			UltraToolTipInfo ttinfo = new UltraToolTipInfo();
			ttinfo.ToolTipImage = Infragistics.Win.ToolTipImage.Info;
			ttinfo.Appearance.TextTrimming = Infragistics.Win.TextTrimming.None;
			ttinfo.ToolTipText = toolTipText;
			ttinfo.ToolTipTitle = GetPreviewButtonToolTipTitle(mask);
			_ultraToolTipManager.SetUltraToolTip(button, ttinfo);

			Rectangle bounds = new Rectangle();
			// RectangleToScreen on an empty rectangle gives the button's top-left corner in screen
			// coordinates. The tooltip is anchored at the top edge, centred horizontally. For
			// example, a corner at (100, 300) with width 90 gives (145, 300).
			bounds = button.RectangleToScreen(bounds);	
			int x = bounds.Location.X + button.Width / 2;
			int y = bounds.Location.Y;
			Point point = new Point(x, y);

			_ultraToolTipManager.ShowToolTip(button, point);
		}
		/// <summary>
		/// Mostra i messaggi corretti nelle barre di allarme
		/// </summary>
		private void ShowLastMessages(Alarm alarm)
		{
			// Solo gli allarmi Alby vengono mostrati; la barra usata dipende
			// dal tipo di allarme e dalla modalità di visualizzazione
			if (alarm is AlbyAlarm)
			{
				AlbyAlarm albyAlarm = (AlbyAlarm) alarm;

				if (_mode == VisualizationMode.CycleAndMessage)
				{
					if (albyAlarm.Type == AlbyAlarmType.CycleError)
						_messagesAndCyclesInfoBar.BeginInvoke(rp_textToShow_set, new object[]{ _messagesAndCyclesInfoBar, albyAlarm.Text});

					else if(albyAlarm.Type == AlbyAlarmType.Message)
						_systemErrorsInfoBar.BeginInvoke(rp_textToShow_set, new object[]{ _systemErrorsInfoBar, albyAlarm.Text});
				}	
				else if (_mode == VisualizationMode.TwoMessages && albyAlarm.Type == AlbyAlarmType.Message)
				{
					_messagesAndCyclesInfoBar.BeginInvoke(rp_textToShow_set, new object[]{ _messagesAndCyclesInfoBar, albyAlarm.Text});
					// The upper bar's current text is read now, while the update queued on the
					// line above has not run yet. So the lower bar gets the previous message, and
					// in TwoMessages mode the last two messages show, newest on top.
					_systemErrorsInfoBar.BeginInvoke(rp_textToShow_set, new object[] { _systemErrorsInfoBar, _messagesAndCyclesInfoBar.TextToShow });	
				}
				
			}
		}

		/// <summary>
		/// Mostra i messaggi corretti nelle barre di allarme
		/// </summary>
		private void ShowLastMessages(AlarmsList list)
		{
			// Ricava l'ultimo allarme generico e di sistema
			Alarm lastAlarm, lastSystemAlarm;
			// The first argument is true only in CycleAndMessage mode. It tells the list how to
			// split the last alarms between the two bars.
			list.GetLastAlarms((_mode == VisualizationMode.CycleAndMessage), out lastAlarm, out lastSystemAlarm);

			// Mostra l'ultimo allarme generico nella barra superiore
			if (lastAlarm != null)
			{
				// Alarm notifications can come from a thread other than the UI thread. In that
				// case the assignment is queued on the control's thread with BeginInvoke and this
				// method does not wait for it. On the UI thread it is set directly.
				if (_messagesAndCyclesInfoBar.InvokeRequired)
					_messagesAndCyclesInfoBar.BeginInvoke(rp_textToShow_set, new object[]{ _messagesAndCyclesInfoBar, lastAlarm.Text});
				else
					_messagesAndCyclesInfoBar.TextToShow = lastAlarm.Text;
			}
			else
			{
				if (_messagesAndCyclesInfoBar.InvokeRequired)
					_messagesAndCyclesInfoBar.BeginInvoke(rp_textToShow_set, new object[]{ _messagesAndCyclesInfoBar, ""});
				else
					_messagesAndCyclesInfoBar.TextToShow = "";
			}

			// Mostra l'ultimo allarme di sistema nella barra inferiore
			if (lastSystemAlarm != null)
			{
				if (_systemErrorsInfoBar.InvokeRequired)
					_systemErrorsInfoBar.BeginInvoke(rp_textToShow_set, new object[]{ _systemErrorsInfoBar, lastSystemAlarm.Text});
				else
					_systemErrorsInfoBar.TextToShow = lastSystemAlarm.Text;
			}
			else
			{
				if (_systemErrorsInfoBar.InvokeRequired)
					_systemErrorsInfoBar.BeginInvoke(rp_textToShow_set, new object[]{ _systemErrorsInfoBar, ""});
				else
					_systemErrorsInfoBar.TextToShow = "";
			}
		}

		private RCPTextAndImageButton GetButtonForAlarmType(AlarmsList.AlarmsMask mask)
		{
			switch(mask)
			{
				case AlarmsList.AlarmsMask.ISOErrors:
					return _isoErrorsButton;

				case AlarmsList.AlarmsMask.AlbyMessages:
					return _messagesButton;

				case AlarmsList.AlarmsMask.AlbyCycleErrors:
					return _cycleErrorsButton;
			}
			// Any mask not matched above, including combinations, maps to the system errors
			// button.
			return _systemErrorsButton;
		}
		#endregion Metodi privati
		#region Definizioni dei delegati
		/// <summary>
		/// Gestisce la notifica dell'inserimento di un allarme
		/// </summary>
		private void ManageAlarmAdditionNotified(object sender, AlarmsList.SingleAlarmAdditionEventArgs eventArgs)
		{
			// GetAlarmType is still evaluated, so a non-ISO, non-Alby alarm throws here before the
			// bars are refreshed.
			AlarmsList.AlarmsMask alarmType = GetAlarmType(eventArgs.AddedAlarm);

			// Both bars are rebuilt from the whole list rather than from the single alarm. After a
			// deletion they show the latest remaining alarms, or empty text when none are left.
			ShowLastMessages(alarmsList);
			RaiseAHBAlarmAdditionNotifiedEvent(eventArgs.AddedAlarm);
		}

		/// <summary>
		/// Gestisce la notifica della rimozione di un allarme
		/// </summary>
		private void ManageAlarmDeletionNotified(object sender, AlarmsList.SingleAlarmDeletionEventArgs eventArgs)
		{
			// Same as for additions: the type lookup runs before the bars are refreshed.
			AlarmsList.AlarmsMask alarmType = GetAlarmType(eventArgs.DeletedAlarm);

			ShowLastMessages(alarmsList);
			RaiseAHBAlarmDeletionNotifiedEvent(eventArgs.DeletedAlarm);
		}

		/// <summary>
		/// Richiede l'aggiornamento dell'indicatore del tasto specificato
		/// </summary>
		private void RequestISOErrorsIndicatorUpdate(RCPTextAndImageButton button, AlarmsList.CountInfo.CounterValueChangedEventArgs eventArgs)
		{
			// The lamp changes only when the count crosses zero. Going 0 to 2 lights it, 2 to 3
			// leaves it on, and 1 to 0 turns it off. A change from nonzero to nonzero never
			// touches the button.
			if(button.InvokeRequired)
			{
				button.BeginInvoke(new MethodInvoker(delegate { RequestISOErrorsIndicatorUpdate(button, eventArgs); }));
				return;
			}

			if(eventArgs.OldValue == 0 && eventArgs.NewValue != 0)
				button.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.ON;

			else if(eventArgs.OldValue != 0 && eventArgs.NewValue == 0)
				button.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
		}

		/// <summary>
		/// Gestisce l'aggiornamento iella proprietà ISOErrorCount
		/// </summary>
		private void ManageISOErrorsCountChanged(object sender, AlarmsList.CountInfo.CounterValueChangedEventArgs eventArgs)
		{
			RequestISOErrorsIndicatorUpdate(_isoErrorsButton, eventArgs);
		}

		/// <summary>
		/// Gestisce l'aggiornamento iella proprietà AlbyMessagesCount
		/// </summary>
		private void ManageAlbyMessagesCountChanged(object sender, AlarmsList.CountInfo.CounterValueChangedEventArgs eventArgs)
		{
			// This same zero-crossing rule drives all four indicator buttons, not only the ISO
			// one.
			RequestISOErrorsIndicatorUpdate(_messagesButton, eventArgs);
		}

		/// <summary>
		/// Gestisce l'aggiornamento iella proprietà AlbyCycleErrorsCount
		/// </summary>
		private void ManageAlbyCycleErrorsCountChanged(object sender, AlarmsList.CountInfo.CounterValueChangedEventArgs eventArgs)
		{			
			RequestISOErrorsIndicatorUpdate(_cycleErrorsButton, eventArgs);
		}

		/// <summary>
		/// Gestisce l'aggiornamento iella proprietà AlbySystemErrorsCount
		/// </summary>
		private void ManageAlbySystemErrorsCountChanged(object sender, AlarmsList.CountInfo.CounterValueChangedEventArgs eventArgs)
		{			
			RequestISOErrorsIndicatorUpdate(_systemErrorsButton, eventArgs);
		}

		/// <summary>
		/// Richiede che l'AlarmsDisplayerForm mostri la maschera specificata
		/// </summary>
		private void DisplayRequestedMask(AlarmsList.AlarmsMask mask)
		{
			// Before Inizialize has run there is no list, and pressing a button shows nothing.
			if (alarmsList == null)
				return;

			using (AlarmsDisplayerForm alarmsDisplayerForm = new AlarmsDisplayerForm(alarmsList, mask))
			{
				// ShowDialog blocks until the form closes, so the button stays drawn as pressed for
				// that whole time.
				alarmsDisplayerForm.ShowDialog();
			}
		}

		/// <summary>
		/// Gestisce l'evento di richiesta di pressione del tasto di visualizzazione degli errori di compilazione ISO
		/// </summary>
		private void ISOErrorsButtonPressureRequested(object sender, RCPButton.PressureRequestEventArgs eventArgs)
		{
			// Abbassa il tasto
			_isoErrorsButton.ButtonState = RCPButton.RCPButtonState.Pressed;

			// Visualizza i messaggi
			DisplayRequestedMask(AlarmsList.AlarmsMask.ISOErrors);

			// Rilascia il tasto
			_isoErrorsButton.ButtonState = RCPButton.RCPButtonState.Normal;
		}

		/// <summary>
		/// Gestisce l'evento di richiesta di pressione del tasto di visualizzazione dei messaggi
		/// </summary>
		private void MessagesButtonPressureRequested(object sender, RCPButton.PressureRequestEventArgs eventArgs)
		{
			// Abbassa il tasto
			_messagesButton.ButtonState = RCPButton.RCPButtonState.Pressed;

			// Visualizza i messaggi
			DisplayRequestedMask(AlarmsList.AlarmsMask.AlbyMessages);

			// Rilascia il tasto
			_messagesButton.ButtonState = RCPButton.RCPButtonState.Normal;
		}

		/// <summary>
		/// Gestisce l'evento di richiesta di pressione del tasto di visualizzazione degli errori di ciclo
		/// </summary>
		private void CycleErrorsButtonPressureRequested(object sender, RCPButton.PressureRequestEventArgs eventArgs)
		{
			// Abbassa il tasto
			_cycleErrorsButton.ButtonState = RCPButton.RCPButtonState.Pressed;

			// Visualizza i messaggi
			DisplayRequestedMask(AlarmsList.AlarmsMask.AlbyCycleErrors);

			// Rilascia il tasto
			_cycleErrorsButton.ButtonState = RCPButton.RCPButtonState.Normal;
		}

		/// <summary>
		/// Gestisce l'evento di richiesta di pressione del tasto di visualizzazione degli errori di sistema
		/// </summary>
		private void SystemErrorsButtonPressureRequested(object sender, RCPButton.PressureRequestEventArgs eventArgs)
		{
			// Abbassa il tasto
			_systemErrorsButton.ButtonState = RCPButton.RCPButtonState.Pressed;

			// Visualizza i messaggi
			DisplayRequestedMask(AlarmsList.AlarmsMask.AlbySystemErrors);

			// Rilascia il tasto
			_systemErrorsButton.ButtonState = RCPButton.RCPButtonState.Normal;
		}

		/// <summary>
		/// Richiede l'aggiornamento dell'oggetto RCPTextBox specificato
		/// </summary>
		private void RequestTextToShowPropertyAssignment(RCPTextBox txtBox, String newMessage)
		{
			// Target of rp_textToShow_set. When posted with BeginInvoke, it runs on the thread
			// that owns txtBox.
			txtBox.TextToShow = newMessage;
		}
		#endregion Definizioni dei delegati
		#region Eventi e metodi legati all'evento di aggiunta allarme
		/// <summary>
		/// Gestore dell'evento <see cref="AHB_AlarmAdditionNotified"/>
		/// </summary>
		public delegate void AHB_AlarmAdditionNotifiedHandler(object sender, AHB_SingleAlarmAdditionEventArgs e);

		/// <summary>
		/// Argomenti sull'evento di allarme
		/// </summary>
		public sealed class AHB_SingleAlarmAdditionEventArgs: EventArgs
		{
			private Alarm _addedAlarm;
			public Alarm AddedAlarm { get { return _addedAlarm;} }

			/// <summary>
			/// Inizializza un nuovo oggetto contenente l'allarme che è notificato da un evento
			/// </summary>
			public AHB_SingleAlarmAdditionEventArgs(Alarm addedAlarm)
			{
				_addedAlarm = addedAlarm;
			}

			/// <summary>
			/// Restituisce una stringa con alcune informazioni sull'allarme
			/// </summary>
			public override String ToString()
			{
				// The added alarm is stored as passed and dereferenced here, so it must not be
				// null.
				return StringTable.yr(8772) + _addedAlarm.ToString();
			}
		}

		/// <summary>
		/// Richiede la notifica dell'evento <see cref="AHB_AlarmAdditionNotified"/>
		/// </summary>
		private void RaiseAHBAlarmAdditionNotifiedEvent(Alarm addedAlarm)
		{
			// Se non ci sono eventi registrati esce dal metodo
			if(this.AHB_AlarmAdditionNotified == null)
				return;

			// Diversamente mobilita tutti i metodi che gestiscono l'evento
			AHB_SingleAlarmAdditionEventArgs eventArgs = new AHB_SingleAlarmAdditionEventArgs(addedAlarm);

			// Handlers run synchronously on the thread that raised the list notification. This may
			// not be the UI thread.
			this.AHB_AlarmAdditionNotified(this, eventArgs);
		}

		/// <summary>
		/// Evento generato in seguito all'inserimento di un nuovo allarme
		/// </summary>
		public event AHB_AlarmAdditionNotifiedHandler AHB_AlarmAdditionNotified;
		#endregion Metodi correlati all'evento di aggiunta allarme
		#region Eventi e metodi legati all'evento di rimozione allarme
		/// <summary>
		/// Gestore dell'evento <see cref="AHB_AlarmDeletionNotified"/>
		/// </summary>
		public delegate void AHB_AlarmDeletionNotifiedHandler(object sender, AHB_SingleAlarmDeletionEventArgs e);

		/// <summary>
		/// Argomenti sull'evento di allarme
		/// </summary>
		public sealed class AHB_SingleAlarmDeletionEventArgs: EventArgs
		{
			private Alarm _deletedAlarm;
			public Alarm DeletedAlarm { get { return _deletedAlarm; } }

			/// <summary>
			/// Inizializza un nuovo oggetto contenente l'allarme che è notificato da un evento
			/// </summary>
			public AHB_SingleAlarmDeletionEventArgs(Alarm deletedAlarm)
			{
				_deletedAlarm = deletedAlarm;
			}

			/// <summary>
			/// Restituisce una stringa con alcune informazioni sull'allarme
			/// </summary>
			public override String ToString()
			{
				// The deleted alarm must not be null for the same reason.
				return StringTable.yr(8802) + _deletedAlarm.ToString();
			}
		}

		/// <summary>
		/// Richiede la notifica dell'evento <see cref="AHB_AlarmDeletionNotified"/>
		/// </summary>
		private void RaiseAHBAlarmDeletionNotifiedEvent(Alarm deletedAlarm)
		{
			// Se non ci sono eventi registrati esce dal metodo
			if(this.AHB_AlarmDeletionNotified == null)
				return;

			// Diversamente mobilita tutti i metodi che gestiscono l'evento
			AHB_SingleAlarmDeletionEventArgs eventArgs = new AHB_SingleAlarmDeletionEventArgs(deletedAlarm);

			// Same threading as the addition event: handlers run on the notifying thread.
			this.AHB_AlarmDeletionNotified(this, eventArgs);
		}

		/// <summary>
		/// Evento generato in seguito alla rimozione di un allarme
		/// </summary>
		public event AHB_AlarmDeletionNotifiedHandler AHB_AlarmDeletionNotified;
		#endregion Metodi correlati all'evento di rimozione allarme
		#region Eccezioni
		public class InvalidAlarmTypeException : System.Exception
		{
			/// <summary>
			/// Holds the rejected mask value. IvalidValue exposes the same value read-only.
			/// </summary>
			public int ivalidValue;
			public int IvalidValue { get { return ivalidValue; } }

			/// <summary>
			/// Inizializza un nuovo oggetto eccezione "valore incorretto dei flag di allarme"
			/// </summary>
			internal InvalidAlarmTypeException(int invalidValue)
			{
				ivalidValue = invalidValue;
			}
			#region Public methods
			/// <summary>
			/// Restituisce una stringa con alcune informazioni sull'eccezione
			/// </summary>
			public override String ToString()
			{
				return StringTable.yr(8924) + ivalidValue;
			}
			#endregion Public methods
		}
		#endregion Eccezioni
		#region Properties
		/// <summary>
		/// Lista degli allarmi segnalati
		/// </summary>
		public AlarmsList AlarmsList
		{
			get
			{
				return this.alarmsList;
			}
		}

		/// <summary>
		/// Indica se il componente può essere inizializzato con il metodo
		/// <see cref="AlarmsHandlerBar.Inizialize(AlbyApplication,UInt16)"/>.
		/// </summary>
		/// <remarks>
		/// Quando questa proprietà vale <code>true</code> il metodo è invocabile e il
		/// componente inizializzato. Se è <code>false</code> l'oggetto non è invocabile.
		/// </remarks>
		public Boolean Initializable
		{
			get
			{
				return _initializable;
			}
			set
			{
				// Setting false makes later Inizialize calls return immediately without doing
				// anything.
				_initializable = value;
			}
		}

		/// <summary>
		/// Modalità di gestione e visualizzazione degli allarmi
		/// </summary>
		public VisualizationMode Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				// Routing in ShowLastMessages follows the new value at once. Bar colours change
				// only at the next Inizialize.
				_mode = value;
			}
		}
		#endregion Properties
		#region Enums
		public enum VisualizationMode
		{
			/// <summary>
			/// The numeric values are explicit, so code that stores or compares the mode as a
			/// number keeps working if members are reordered.
			/// </summary>
			CycleAndMessage = 0,
			TwoMessages = 1,
			Normal = CycleAndMessage	// the name 029's designer uses
		}
		#endregion Enums
		#region Legacy code
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		public void Dispose()
		{
			// base.Dispose runs Dispose(true), which detaches the handlers and disposes the list
			// (ReleaseAlarmsList).
			base.Dispose();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components holds the tooltip manager created in InitializeComponent.
				if(components != null)
				{
					components.Dispose();
				}
				ReleaseAlarmsList();
			}
			base.Dispose( disposing );
		}

		private void ReleaseAlarmsList()
		{
			if(alarmsList == null)
				return;

			alarmsList.Counts.AlbySystemErrorsCountChanged -= new AlarmsList.CountInfo.CounterValueChanged(this.ManageAlbySystemErrorsCountChanged);
			alarmsList.Counts.AlbyCycleErrorsCountChanged -= new AlarmsList.CountInfo.CounterValueChanged(this.ManageAlbyCycleErrorsCountChanged);
			alarmsList.Counts.AlbyMessagesCountChanged -= new AlarmsList.CountInfo.CounterValueChanged(this.ManageAlbyMessagesCountChanged);
			alarmsList.Counts.ISOErrorsCountChanged -= new AlarmsList.CountInfo.CounterValueChanged(this.ManageISOErrorsCountChanged);
			alarmsList.AlarmAdditionNotified -= new AlarmsList.AlarmAdditionNotifiedHandler(this.ManageAlarmAdditionNotified);
			alarmsList.AlarmDeletionNotified -= new AlarmsList.AlarmDeletionNotifiedHandler(this.ManageAlarmDeletionNotified);
			alarmsList.Dispose();
			alarmsList = null;
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._ultraToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this._messagesButton = new RCPTextAndImageButton();
			this._cycleErrorsButton = new RCPTextAndImageButton();
			this._systemErrorsButton = new RCPTextAndImageButton();
			this._isoErrorsButton = new RCPTextAndImageButton();
			this._messagesAndCyclesInfoBar = new RCPTextBox();
			this._systemErrorsInfoBar = new RCPTextBox();
			this._rcpErrorIndicator = new RoundedCornersPanel();
			this._rcpMessagesIndicator = new RoundedCornersPanel();
			this._rcpErrorIndicator.SuspendLayout();
			this._rcpMessagesIndicator.SuspendLayout();
			this.SuspendLayout();
			// 
			// _messagesButton
			// 
			this._messagesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this._messagesButton.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this._messagesButton.Background.Color2 = System.Drawing.Color.FromArgb(((System.Byte)(6)), ((System.Byte)(78)), ((System.Byte)(136)));
			this._messagesButton.DirectClick = false;
			this._messagesButton.DisabledButtonImage = Resources.DBtn_Bground;
			this._messagesButton.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
			this._messagesButton.IsON = false;
			this._messagesButton.Location = new System.Drawing.Point(2, 2);
			this._messagesButton.Margin = new System.Windows.Forms.Padding(2);
			this._messagesButton.Name = "_messagesButton";
			this._messagesButton.OFFImage = Resources.DBtn_Bground;
			this._messagesButton.ONImage = Resources.EBtn_Bground;
			this._messagesButton.Padding = new System.Windows.Forms.Padding(2);
			this._messagesButton.Size = new System.Drawing.Size(90, 42);
			this._messagesButton.TabIndex = 9;
			this._messagesButton.Tag = StringTable.yr(4576);
			this._messagesButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._messagesButton.TextContent = StringTable.yr(2242);
			this._messagesButton.TextFont = new System.Drawing.Font(StringTable.yr(0), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._messagesButton.PressureRequested += new RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventHandler(this.MessagesButtonPressureRequested);
			// 
			// _cycleErrorsButton
			// 
			this._cycleErrorsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this._cycleErrorsButton.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this._cycleErrorsButton.Background.Color2 = System.Drawing.Color.FromArgb(((System.Byte)(6)), ((System.Byte)(78)), ((System.Byte)(136)));
			this._cycleErrorsButton.DirectClick = false;
			this._cycleErrorsButton.DisabledButtonImage = Resources.DBtn_Bground;
			this._cycleErrorsButton.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
			this._cycleErrorsButton.IsON = false;
			this._cycleErrorsButton.Location = new System.Drawing.Point(96, 2);
			this._cycleErrorsButton.Margin = new System.Windows.Forms.Padding(2);
			this._cycleErrorsButton.Name = "_cycleErrorsButton";
			this._cycleErrorsButton.OFFImage = Resources.DBtn_Bground;
			this._cycleErrorsButton.ONImage = Resources.EBtn_CycleErrors;
			this._cycleErrorsButton.Padding = new System.Windows.Forms.Padding(2);
			this._cycleErrorsButton.Size = new System.Drawing.Size(90, 42);
			this._cycleErrorsButton.TabIndex = 8;
			this._cycleErrorsButton.Tag = StringTable.yr(4622);
			this._cycleErrorsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._cycleErrorsButton.TextContent = StringTable.yr(2172);
			this._cycleErrorsButton.TextFont = new System.Drawing.Font(StringTable.yr(0), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._cycleErrorsButton.PressureRequested += new RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventHandler(this.CycleErrorsButtonPressureRequested);
			// 
			// _systemErrorsButton
			// 
			this._systemErrorsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this._systemErrorsButton.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this._systemErrorsButton.Background.Color2 = System.Drawing.Color.FromArgb(((System.Byte)(6)), ((System.Byte)(78)), ((System.Byte)(136)));
			this._systemErrorsButton.DirectClick = false;
			this._systemErrorsButton.DisabledButtonImage = Resources.DBtn_Bground;
			this._systemErrorsButton.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
			this._systemErrorsButton.IsON = false;
			this._systemErrorsButton.Location = new System.Drawing.Point(190, 2);
			this._systemErrorsButton.Margin = new System.Windows.Forms.Padding(2);
			this._systemErrorsButton.Name = "_systemErrorsButton";
			this._systemErrorsButton.OFFImage = Resources.DBtn_Bground;
			this._systemErrorsButton.ONImage = Resources.EBtn_SystemErrors;
			this._systemErrorsButton.Padding = new System.Windows.Forms.Padding(2);
			this._systemErrorsButton.Size = new System.Drawing.Size(90, 42);
			this._systemErrorsButton.TabIndex = 7;
			this._systemErrorsButton.Tag = StringTable.yr(4670);
			this._systemErrorsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._systemErrorsButton.TextContent = StringTable.yr(2096);
			this._systemErrorsButton.TextFont = new System.Drawing.Font(StringTable.yr(0), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._systemErrorsButton.PressureRequested += new RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventHandler(this.SystemErrorsButtonPressureRequested);
			// 
			// _isoErrorsButton
			// 
			this._isoErrorsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this._isoErrorsButton.Background.Color1 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(91)), ((System.Byte)(160)));
			this._isoErrorsButton.Background.Color2 = System.Drawing.Color.FromArgb(((System.Byte)(6)), ((System.Byte)(78)), ((System.Byte)(136)));
			this._isoErrorsButton.DirectClick = false;
			this._isoErrorsButton.DisabledButtonImage = Resources.DBtn_Bground;
			this._isoErrorsButton.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.OFF;
			this._isoErrorsButton.IsON = false;
			this._isoErrorsButton.Location = new System.Drawing.Point(2, 2);
			this._isoErrorsButton.Margin = new System.Windows.Forms.Padding(2);
			this._isoErrorsButton.Name = "_isoErrorsButton";
			this._isoErrorsButton.OFFImage = Resources.DBtn_Bground;
			this._isoErrorsButton.ONImage = Resources.EBtn_ISOErrors;
			this._isoErrorsButton.Padding = new System.Windows.Forms.Padding(2);
			this._isoErrorsButton.Size = new System.Drawing.Size(90, 42);
			this._isoErrorsButton.TabIndex = 6;
			this._isoErrorsButton.Tag = StringTable.yr(4704);
			this._isoErrorsButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._isoErrorsButton.TextContent = StringTable.yr(2306);
			this._isoErrorsButton.TextFont = new System.Drawing.Font(StringTable.yr(0), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._isoErrorsButton.PressureRequested += new RalneVo.Base.RCPControls.Buttons.RCPButton.PressureRequestEventHandler(this.ISOErrorsButtonPressureRequested);
			// 
			// _messagesAndCyclesInfoBar
			// 
			this._messagesAndCyclesInfoBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._messagesAndCyclesInfoBar.BackColor = System.Drawing.Color.Transparent;
			this._messagesAndCyclesInfoBar.BackgroundColor1 = System.Drawing.Color.LightGray;
			this._messagesAndCyclesInfoBar.BackgroundColor2 = System.Drawing.Color.LightGray;
			this._messagesAndCyclesInfoBar.BorderColor = System.Drawing.Color.Gray;
			this._messagesAndCyclesInfoBar.ForegroundColor = System.Drawing.Color.Black;
			this._messagesAndCyclesInfoBar.GradientMode = RoundedCornersPanel.LinearGradient.Horizontal;
			this._messagesAndCyclesInfoBar.Location = new System.Drawing.Point(387, 2);
			this._messagesAndCyclesInfoBar.Margin = new System.Windows.Forms.Padding(2);
			this._messagesAndCyclesInfoBar.Name = "_messagesAndCyclesInfoBar";
			this._messagesAndCyclesInfoBar.RadiousOfCurvature = ((System.UInt16)(5));
			this._messagesAndCyclesInfoBar.Size = new System.Drawing.Size(585, 22);
			this._messagesAndCyclesInfoBar.TabIndex = 10;
			this._messagesAndCyclesInfoBar.TextToShow = null;
			// 
			// _systemErrorsInfoBar
			// 
			this._systemErrorsInfoBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._systemErrorsInfoBar.BackColor = System.Drawing.Color.Transparent;
			this._systemErrorsInfoBar.BackgroundColor1 = System.Drawing.Color.LightGray;
			this._systemErrorsInfoBar.BackgroundColor2 = System.Drawing.Color.LightGray;
			this._systemErrorsInfoBar.BorderColor = System.Drawing.Color.Gray;
			this._systemErrorsInfoBar.ForegroundColor = System.Drawing.Color.Black;
			this._systemErrorsInfoBar.GradientMode = RoundedCornersPanel.LinearGradient.Horizontal;
			this._systemErrorsInfoBar.Location = new System.Drawing.Point(387, 27);
			this._systemErrorsInfoBar.Margin = new System.Windows.Forms.Padding(2);
			this._systemErrorsInfoBar.Name = "_systemErrorsInfoBar";
			this._systemErrorsInfoBar.RadiousOfCurvature = ((System.UInt16)(5));
			this._systemErrorsInfoBar.Size = new System.Drawing.Size(586, 22);
			this._systemErrorsInfoBar.TabIndex = 11;
			this._systemErrorsInfoBar.TextToShow = null;
			// 
			// _rcpErrorIndicator
			// 
			this._rcpErrorIndicator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this._rcpErrorIndicator.Background.Color1 = System.Drawing.Color.Gray;
			this._rcpErrorIndicator.Controls.Add(this._isoErrorsButton);
			this._rcpErrorIndicator.Location = new System.Drawing.Point(2, 2);
			this._rcpErrorIndicator.Margin = new System.Windows.Forms.Padding(2);
			this._rcpErrorIndicator.Name = "_rcpErrorIndicator";
			this._rcpErrorIndicator.RoundedCornerRadiusOfCurvature = ((System.UInt16)(5));
			this._rcpErrorIndicator.Size = new System.Drawing.Size(94, 46);
			this._rcpErrorIndicator.TabIndex = 12;
			// 
			// _rcpMessagesIndicator
			// 
			this._rcpMessagesIndicator.Background.Color1 = System.Drawing.Color.Gray;
			this._rcpMessagesIndicator.Controls.Add(this._messagesButton);
			this._rcpMessagesIndicator.Controls.Add(this._cycleErrorsButton);
			this._rcpMessagesIndicator.Controls.Add(this._systemErrorsButton);
			this._rcpMessagesIndicator.Location = new System.Drawing.Point(100, 2);
			this._rcpMessagesIndicator.Name = "_rcpMessagesIndicator";
			this._rcpMessagesIndicator.RoundedCornerRadiusOfCurvature = ((System.UInt16)(5));
			this._rcpMessagesIndicator.Size = new System.Drawing.Size(282, 46);
			this._rcpMessagesIndicator.TabIndex = 13;
			// 
			// AlarmsHandlerBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._rcpMessagesIndicator);
			this.Controls.Add(this._rcpErrorIndicator);
			this.Controls.Add(this._systemErrorsInfoBar);
			this.Controls.Add(this._messagesAndCyclesInfoBar);
			this.Name = "AlarmsHandlerBar";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Size = new System.Drawing.Size(975, 50);
			this._rcpErrorIndicator.ResumeLayout(false);
			this._rcpMessagesIndicator.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion Component Designer generated code
		#endregion Legacy code
	}
}
