/////////////////////////////////////////////////////////////////////////////////////////////////////
//
// AlarmsDisplayer.cs (part of ISOCNC.Controls namespace)
//
// Pannello di visualizzazione degli allarmi in uno ISOCNC-based CNC.
//
/////////////////////////////////////////////////////////////////////////////////////////////////////

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using ISOCNC.Controls.Properties;
using ISOCNC.ConfigXML;


using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;


namespace ISOCNC.Controls
{
    /// <summary>
    /// Pannello per la visualizzazione degli allarmi e messaggi di System/ISOCNC sullo schermo di un ISOCNC based CNC.
    /// </summary>
    public partial class AlarmsDisplayer : UserControl
    {
        /* Membri statici e costanti della classe */
        private static readonly int msgsSeparationVerticalOffset = 3;

        /* Dati Membro */
        private AlarmsList.AlarmsMask currentAlarmsMask;
        private AlarmsList alarmsSource;
        private List<AlarmPanel> currentAlarmPanelList;
        private ushort firstShownAlarm;

        /**** Eventi ****/
        public event AlbyAlarmDeletionHandler AlbyAlarmDeletionRequested;


        /* Costruttore */
        public AlarmsDisplayer()
        {
            /* Inizializzazione dei membri della classe. */
            currentAlarmPanelList = new List<AlarmPanel>();

            /* Inizializzazioni */
            InitializeComponent();
            currentAlarmsMask = AlarmsList.AlarmsMask.None;
            SetButtons();
        }


        /* Metodi */
        private bool ToBeDisplayedAlby(AlbyAlarm alarm)
        {
            switch (alarm.Type)
            {
                case AlbyAlarmType.message: return (currentAlarmsMask & AlarmsList.AlarmsMask.AlbyMessages) == AlarmsList.AlarmsMask.AlbyMessages;                
                case AlbyAlarmType.systemError: return (currentAlarmsMask & AlarmsList.AlarmsMask.AlbySystemErrors) == AlarmsList.AlarmsMask.AlbySystemErrors;
                // Every type other than message and systemError is filtered by the cycle-errors
                // bit.
                default: return (currentAlarmsMask & AlarmsList.AlarmsMask.AlbyCycleErrors) == AlarmsList.AlarmsMask.AlbyCycleErrors; /* prog e cycle */ 
            }
        }

        private bool ToBeDisplayedISO()
        { return (currentAlarmsMask & AlarmsList.AlarmsMask.ISOErrors) == AlarmsList.AlarmsMask.ISOErrors; }
        
        
        /// <summary>
        /// Rebuilds the panel list from the source on each call, creating new panels for the alarms
        /// that pass the current mask. Any alarm that is not an AlbyAlarm is cast to ISOErrorAlarm.
        /// </summary>
        private void FillAlarmsList()
        {
            foreach (AlarmPanel oldPanel in currentAlarmPanelList) { oldPanel.Dispose(); }
            currentAlarmPanelList.Clear();

            foreach (Alarm alarm in alarmsSource.GetActualAlarmList())
            {
                if (alarm is AlbyAlarm)
                {
                    AlbyAlarm albyAlarm = (AlbyAlarm)alarm;
                    if (ToBeDisplayedAlby(albyAlarm))
                    {
                        AlbyAlarmPanel panel = new AlbyAlarmPanel((AlbyAlarm)alarm);
                        currentAlarmPanelList.Add(panel);
                    }
                }
                else if (ToBeDisplayedISO())
                {
                    ISOAlarmPanel panel = new ISOAlarmPanel((ISOErrorAlarm)alarm);
                    currentAlarmPanelList.Add(panel);
                }
            }

            UpdateAlarmsCallbacks();
        }

		/// <summary>
		/// Only panels the user may erase get the deletion handler. Because FillAlarmsList creates
		/// fresh panels, each one is subscribed once.
		/// </summary>
		private void UpdateAlarmsCallbacks()
		{
			/* Aggiornamento callback allarmi cancellabili */
			foreach (AlarmPanel alarmPanel in currentAlarmPanelList)
			{
				if (alarmPanel is ISOAlarmPanel)
				{
					ISOAlarmPanel isoAlarmPanel = (ISOAlarmPanel)alarmPanel;
					if (isoAlarmPanel.UserErasable)
					{ isoAlarmPanel.AlarmDeletionRequested += new AlarmPanel.AlarmDeletionRequestedHandler(OnAlarmDeletionRequest); }
				}
				else
				{
					AlbyAlarmPanel albyAlarmPanel = (AlbyAlarmPanel)alarmPanel;
					if (albyAlarmPanel.UserErasable)
					{ albyAlarmPanel.AlarmDeletionRequested += new AlarmPanel.AlarmDeletionRequestedHandler(OnAlarmDeletionRequest); }
				}
			}
		}

        /// <summary>
        /// Sums the panel heights plus one separator between each pair, none after the last. For
        /// example, three panels of 40 give 40+3+40+3+40 = 126; an empty list gives 0.
        /// </summary>
        private int CalculateTotalAlarmsPanelsHeight()
        {
            /* Calcolo dell'altezza necessaria ad accogliere tutti i pannelli con anche il loro spessore calcolato */
            int alarmsPanelsHeight = 0;
            for (ushort i = 0; i < currentAlarmPanelList.Count; i++)
            {
                alarmsPanelsHeight += currentAlarmPanelList[i].Height; /* Altezza singolo pannello */
                if (i < currentAlarmPanelList.Count - 1) { alarmsPanelsHeight += msgsSeparationVerticalOffset; }
                /* Altezza offset di separazione dei pannelli */
            } /* for */

            return alarmsPanelsHeight;
        }

        /// <summary>
        /// Returns true when the panels need more height than the holder offers, that is, when
        /// scrolling is needed, not when they all fit.
        /// </summary>
        private bool AreAllPanelsDisaplyable()
        { return CalculateTotalAlarmsPanelsHeight() > AlarmsPanelHolderShadow.Height; }

        /// <summary>
        /// The scroll buttons are shown only when the content overflows. Both start disabled, and
        /// UpdateAlarmsPanels enables whichever directions actually apply.
        /// </summary>
        private void SetupScrollButtonsForAlarmsDisplayFrame()
        {
            bool neededCurrently = AreAllPanelsDisaplyable();
            scrollUpButton.Visible = neededCurrently;
            scrollDownButton.Visible = neededCurrently;

            /* Di default entrambi i tasti sono disabilitati; vengono abilitati durante il
             * posizionamento dei pannelli. */
            scrollDownButton.Enabled = scrollUpButton.Enabled = false;
        }

		private void UpdateAlarmsPanels()
		{
			// Layout is suspended while every child is removed and re-added, so the holder is not
			// laid out once per panel.
			this.SuspendLayout();


			/* Svuotamento del pannello e controllo per vedere se devono esserci i tasti
			 * di scroll o no. */
			AlarmsPanelHolderShadow.Controls.Clear();
			SetupScrollButtonsForAlarmsDisplayFrame();
			/* Se i tasti di scroll sono attivati, e stiamo partendo da un indice maggiore di zero, ovvero
			 * stiamo proponendo gli allarmi a cominciare da uno successivo al primo, allora possiamo anche
			 * ridarci la possibilità di ritornare alla precedente situazione di visualizzazione abilitando i
			 * tasti di scroll. */
			if (scrollUpButton.Visible && firstShownAlarm != 0) { scrollUpButton.Enabled = true; }


			/* Aggiunta dei vari alarm panels al pannello in cui sono visualizzati i messaggi di allarme. */
			Point currentPanelLocation = new Point(0, 0);
			for (ushort i = firstShownAlarm; i < currentAlarmPanelList.Count; i++)
			{
				AlarmPanel alarmPanel = currentAlarmPanelList[i];

				alarmPanel.Location = currentPanelLocation;
				// Each panel is stretched to the holder width; only its own height is kept.
				alarmPanel.Size = new Size(AlarmsPanelHolderShadow.Width, alarmPanel.Size.Height);

				/* Se supero l'area vabile del panel degli allarmi, allora devo abilitare lo scroll in avanti. */
				if (currentPanelLocation.Y + alarmPanel.Height > AlarmsPanelHolderShadow.Height)
				{
					scrollDownButton.Enabled = true;
					break;
				} /* if */
				AlarmsPanelHolderShadow.Controls.Add(alarmPanel);

				/* Calcolo offset in basso per mettere i pannelli non attaccati uno all'altro (se non
				 * già ultimo) */
				if (i < currentAlarmPanelList.Count - 1)
					currentPanelLocation.Y += alarmPanel.Height + msgsSeparationVerticalOffset;
			} /* for */

			this.ResumeLayout(false);
		}


        /// <summary>
        /// Resets scrolling to the top, because after a filter change or a bulk erase the old index
        /// may no longer point into the list.
        /// </summary>
        private void RecompleteAlarmsDisplay()
        {
            FillAlarmsList();

            firstShownAlarm = 0;
            UpdateAlarmsPanels();
        }


        private void SetButtons()
        {
            isoAlarmButton.IsON = (currentAlarmsMask & AlarmsList.AlarmsMask.ISOErrors) == AlarmsList.AlarmsMask.ISOErrors;
            albyMessagesButton.IsON = (currentAlarmsMask & AlarmsList.AlarmsMask.AlbyMessages) == AlarmsList.AlarmsMask.AlbyMessages;
            albyCycleErrorsButton.IsON = (currentAlarmsMask & AlarmsList.AlarmsMask.AlbyCycleErrors) == AlarmsList.AlarmsMask.AlbyCycleErrors;
            albySystemErrorsButton.IsON = (currentAlarmsMask & AlarmsList.AlarmsMask.AlbySystemErrors) == AlarmsList.AlarmsMask.AlbySystemErrors;
        }
        
        
        /// <summary>
        /// Must be called before any button is used, since every handler reads alarmsSource. Button
        /// states are copied from the mask before the list is built.
        /// </summary>
        public void Initialize(AlarmsList alarmsList, AlarmsList.AlarmsMask currentMask)
        {
            alarmsSource = alarmsList;
            currentAlarmsMask = currentMask;
            SetButtons();
            RecompleteAlarmsDisplay();
        }

        /* Event handlers for the buttons */
        private void OnISOAlarmButtonClicked(object sender, MouseEventArgs e)
        {
            isoAlarmButton.IsON = !isoAlarmButton.IsON;
            // XOR flips only this category's bit, keeping the mask in step with the button that
            // was just toggled.
            currentAlarmsMask ^= AlarmsList.AlarmsMask.ISOErrors;
            RecompleteAlarmsDisplay();
        }
        
        private void OnAlbyMessagesButtonClicked(object sender, MouseEventArgs e)
        {
            albyMessagesButton.IsON = !albyMessagesButton.IsON;
            currentAlarmsMask ^= AlarmsList.AlarmsMask.AlbyMessages;
            RecompleteAlarmsDisplay();
        }
        
        private void OnAlbyCycleErrorsButtonClicked(object sender, MouseEventArgs e)
        {
            albyCycleErrorsButton.IsON = !albyCycleErrorsButton.IsON;
            currentAlarmsMask ^= AlarmsList.AlarmsMask.AlbyCycleErrors;
            RecompleteAlarmsDisplay();
        }
        
        private void OnAlbySystemErrorsButtonClicked(object sender, MouseEventArgs e)
        {
            albySystemErrorsButton.IsON = !albySystemErrorsButton.IsON;
            currentAlarmsMask ^= AlarmsList.AlarmsMask.AlbySystemErrors;
            RecompleteAlarmsDisplay();
        }
        
        /// <summary>
        /// Removes every erasable alarm currently shown from the source and disposes its panel. The
        /// list itself is rebuilt afterwards, so it is not changed while it is being iterated.
        /// </summary>
        private void OnEraseAllAlarmsButtonClicked(object sender, MouseEventArgs e)
        {
            /* Rimozione dalla sorgente di tutti gli allarmi eliminabili mostrati. */
            foreach (AlarmPanel panel in currentAlarmPanelList)
			{
                if (panel.UserErasable)
                {
					if (panel is ISOAlarmPanel)
					{
						ISOAlarmPanel isoAlarmPanel = (ISOAlarmPanel)panel;
						ISOErrorAlarm alarm = isoAlarmPanel.RelatedISOAlarm;
						alarmsSource.Remove(alarm);
						isoAlarmPanel.Dispose();
					}
					else
					{
						AlbyAlarmPanel albyAlarmPanel = (AlbyAlarmPanel)panel;
						AlbyAlarm albyAlarm = albyAlarmPanel.RelatedAlbyAlarm;
						alarmsSource.Remove(albyAlarm);
						albyAlarmPanel.Dispose();					
					}					
				} /* if */
			}

            RecompleteAlarmsDisplay();
        }
        
        private void OnScrollAlarmsListButtonClicked(object sender, MouseEventArgs e)
        {
            firstShownAlarm--;
            UpdateAlarmsPanels();
        }
        
        /// <summary>
        /// Advances by one alarm. The down button is enabled only when a panel was cut off at the
        /// bottom.
        /// </summary>
        private void OnScrollAlarmsListButtonDownClicked(object sender, MouseEventArgs e)
        {
            firstShownAlarm++;
            UpdateAlarmsPanels();
        }

        /// <summary>
        /// Sender is the panel that raised the request. Any sender that is not an ISOAlarmPanel is
        /// treated as an AlbyAlarmPanel.
        /// </summary>
        private void OnAlarmDeletionRequest(object sender, EventArgs args)
        {
			/* Rimozione dalla sorgente dell'allarme di cui è stata richiesta la cancellazione. */
			if (sender is ISOAlarmPanel)
			{
				ISOAlarmPanel isoAlarmPanel = (ISOAlarmPanel)sender;
				ISOErrorAlarm alarm = isoAlarmPanel.RelatedISOAlarm;
				alarmsSource.Remove(alarm);
				isoAlarmPanel.Dispose();
			}
			else
			{
				AlbyAlarmPanel albyAlarmPanel = (AlbyAlarmPanel)sender;
				AlbyAlarm albyAlarm = albyAlarmPanel.RelatedAlbyAlarm;
				alarmsSource.Remove(albyAlarm);
				albyAlarmPanel.Dispose();					
			}

            /* Riaggiorniamo l'elenco degli allarmi e il loro posizionamento,
             * mantenendo il punto di scorrimento corrente. */
            FillAlarmsList();
            if (!AreAllPanelsDisaplyable()) { firstShownAlarm = 0; }
            UpdateAlarmsPanels();
        }
    } /* class AlarmsDisplayer */
}
