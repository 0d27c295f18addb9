using System;
using System.Timers;

namespace RalneVo.Base.Timers
	{
	public class TimerEx : Timer // timer with a timer tick counter inside
		{
		private uint timerTickIndex;
		private DateTime startInstant; // this field will contain the instant of start of the timer

		public TimerEx()
			{
			timerTickIndex = 0;
			base.Elapsed += new ElapsedEventHandler(TimerEx_Elapsed);
			}

		/// <summary>
		/// Runs on a thread-pool thread; the counter increments without locking, so overlapping
		/// ticks could race. The first tick reported is 1.
		/// </summary>
		private void TimerEx_Elapsed(object sender, ElapsedEventArgs e)
			{
			timerTickIndex++;
			// Measured from the last Start call; enabling through Enabled bypasses Start, so
			// startInstant and the count are not reset.
			TimeSpan elapsedTimeSpan = e.SignalTime - startInstant;
			if (Elapsed != null)
				{
				ElapsedEventArgsEx eeae = new ElapsedEventArgsEx(
					e, timerTickIndex, elapsedTimeSpan);
				// (in fact, here you actually "call" your own delegate)
				Elapsed(this, eeae);
				}
			}

		public new void Start()
			{
			timerTickIndex = 0;
			startInstant = DateTime.Now;
			base.Start();
			}

		//*********

		// here below, we will exploit "ElapsedEventArgsEx" i.e. the enriched event args we built
		public delegate void ElapsedHandler(object sender, ElapsedEventArgsEx eeae);

		/// <summary>
		/// Hides Timer.Elapsed; subscribers through a Timer reference get the base event without
		/// the tick index.
		/// </summary>
		public new event ElapsedHandler Elapsed;
		
		//****

		public class ElapsedEventArgsEx
			{
			private ElapsedEventArgs eea;
			private uint timerTickIndex;
			private TimeSpan timeSpanSinceStart;
			
			public DateTime SignalTime { get { return eea.SignalTime; } }
			public uint TimerTickIndex { get { return timerTickIndex; } }
			public TimeSpan TimeSpanSinceStart { get { return timeSpanSinceStart; } }

			public ElapsedEventArgsEx(ElapsedEventArgs eea, uint timerTickIndex,
				TimeSpan timeSpanSinceStart)
				{
				this.eea = eea;
				this.timerTickIndex = timerTickIndex;
				this.timeSpanSinceStart = timeSpanSinceStart;
				}

			public override string ToString()
				{
				string timerTickIndexStr = "TT # " + timerTickIndex;
				// Whole minutes include the hours: 1 h 2 min displays as 62 min.
				string timeElapsedStr =
					"time elapsed since start = {" + (long)timeSpanSinceStart.TotalMinutes +
					" min, " + timeSpanSinceStart.Seconds + " s, " +
					timeSpanSinceStart.Milliseconds + " ms}";
					return timerTickIndexStr + ", " + timeElapsedStr;
				}
			}


		//*********

		public override System.String ToString()
			{
			return "//?";
			}
		}
	}
