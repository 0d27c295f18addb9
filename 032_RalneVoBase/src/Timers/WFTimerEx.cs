/*
 * Windows Forms Timer that numbers its ticks and measures elapsed wall-clock time since the last
 * Start, relaying each base tick as its own Tick event with that data. The hiding Start and Stop
 * keep currentState in step, and the State setter calls them. They are not virtual overrides, so
 * calls through a plain Timer reference skip the counter reset and the state tracking.
 */
using System;
using System.Windows.Forms;

namespace RalneVo.Base.Timers {
    public class WFTimerEx: Timer {
		
		public enum WorkingState { Still, Running, Working = Running, Stopped = Still };

		//---------------------------------------------------

		#region - custom event-args definition -

		public class TickEventArgsEx {

			private uint		timerTickIndex;
			private TimeSpan	timeSpanSinceStart;

			public uint TimerTickIndex { 
				get {
					return timerTickIndex;
				}
			}

			public TimeSpan TimeSpanSinceStart { 
				get {
					return timeSpanSinceStart;
				}
			}

			public TickEventArgsEx(uint timerTickIndex, TimeSpan timeSpanSinceStart) {
				this.timerTickIndex = timerTickIndex;
				this.timeSpanSinceStart = timeSpanSinceStart;
			}

			public override string ToString() {
				string str1 = "TT # " + timerTickIndex;
				// E.g. 1 h 2 min 3.5 s prints as 62 min, 3 s, 500 ms.
				string str2 = "time elapsed since start = {" + (long)timeSpanSinceStart.TotalMinutes + " min, " + timeSpanSinceStart.Seconds + " s, " + timeSpanSinceStart.Milliseconds + " ms}";
				return str1 + ", " + str2;
			}
		}

		#endregion

		//---------------------------------------------------
		
		#region - new events -

		public delegate void TickEventHandler(object sender, TickEventArgsEx tae);

		public event TickEventHandler Tick;

		#endregion

		//---------------------------------------------------

		private uint				timerTickIndex;
		private DateTime			startInstant;
		private WorkingState		currentState;

		//---------------------------------------------------

		public WorkingState State { 
			get { 
				return currentState;
			}
			set {
				// Assigning the current state does nothing, so setting Running while running does
				// not restart the count.
				if(value == currentState)
					return;

				switch(value) {
					case WorkingState.Still:
						Stop();
						break;

					case WorkingState.Running:
						Start();
						break;

					default:
						break;
				}
			}
		}

		//---------------------------------------------------

		public WFTimerEx() {
			timerTickIndex = 0;

			currentState = WorkingState.Still;

			base.Tick += new System.EventHandler(this.WFTimerEx_Tick);
		}

		//---------------------------------------------------

		private void WFTimerEx_Tick(object sender, EventArgs e) {
			// Incremented before raising, so the first tick after Start reports index 1.
			++timerTickIndex;

			TimeSpan ts = DateTime.Now - startInstant;

			// invoke all registred handlers... if any...
            if (Tick != null)
            {
                TickEventArgsEx tick = new TickEventArgsEx(timerTickIndex, ts);
                Tick(this, tick);
            }
        }

		/// <summary>
		/// Index and start instant are reset before base.Start, so elapsed time counts from this
		/// call; calling Start while running restarts both.
		/// </summary>
		public new void Start() {
			timerTickIndex = 0;
			startInstant = DateTime.Now;

			base.Start();

			currentState = WorkingState.Running;
		}

		/// <summary>
		/// Stop keeps the tick index; only the next Start resets it.
		/// </summary>
		public new void Stop() {
			base.Stop();

			currentState = WorkingState.Still;
		}
		
        public override string ToString() {
            string result = "state = " + currentState;
            return result;
        }

    }

}
