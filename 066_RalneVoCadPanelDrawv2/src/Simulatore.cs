/*
 * Steps a simulation through the panel's work items on a WinForms timer, marking one more item
 * Normal and redrawing on each tick until the works list reports the end. CreateSim must run
 * first: it builds the timer once, sets all items to Disable and reports Create to the panel.
 * Start, Stop and End drive the timer, and bHold lets Start resume where Stop paused instead of
 * restarting at key 1. The T_ methods change the tick interval, and DestroySim or Dispose releases
 * the timer.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace RalneVo.CadPanelDraw.v2
{
    internal class Simulatore : IDisposable
    {
        ~Simulatore()
        {
            Dispose(false);
        }
        // Flag: Has Dispose already been called?
        bool disposed = false;
        CadPanelDraw cadPd;
        Timer timer;
        int primaryKey;

        /// <summary>
        /// Set by Stop and cleared by End or by a resuming Start; while set, Start keeps primaryKey
        /// and the item states as they are.
        /// </summary>
        bool bHold;

        [DefaultValue(1000)]
        internal int Delay {get;set;}

        internal void CreateSim(CadPanelDraw cp)
        {
            if (timer == null)
            {
                timer = new Timer();
                timer.Enabled = false;
                timer.Tick += new EventHandler(Timer_Tick);
                // The panel is stored only when the timer is first built, so a later CreateSim
                // with a different panel keeps using the first one.
                cadPd = cp;
            }
            InitState();
            timer.Interval = Delay;
            cadPd.OnCommandStateSim(enSimState.Create);
        }
        internal void DestroySim()
        {
            if (timer != null)
            {
                timer.Enabled = false;
                timer.Tick -= new EventHandler(Timer_Tick);
                timer.Dispose();
                timer = null;
                cadPd._worksFaceList.SetStateSim(-1, enWorkState.Normal);
                cadPd.OnCommandStateSim(enSimState.Destroy);
            }
        }
        void InitState()
        {
            // Delay falls back to 1000 here when it was never set, so the interval set just after
            // this in CreateSim is always valid.
            if (Delay <= 0)
                Delay = 1000;
            cadPd._worksFaceList.SetStateSim(-1, enWorkState.Disable);
            cadPd.ResetWorkActual();
            primaryKey = 1;
        }

        internal void Start()
        {
            if (timer == null)
                return;

            if (!bHold)
            {
                cadPd._worksFaceList.SetStateSim(-1, enWorkState.Disable);
                primaryKey = 1;
            }
            else
                bHold = false;
            cadPd.OnCommandStateSim(enSimState.Start);
            timer.Enabled = true;
        }
        internal void Stop()
        {
            if (timer == null)
                return;
            timer.Enabled = false;
            bHold = true;
            cadPd.OnCommandStateSim(enSimState.Stop);
        }
        internal void End()
        {
            if (timer == null)
                return;
            timer.Enabled = false;
            bHold = false;
            cadPd.ResetWorkActual();
            cadPd._worksFaceList.SetStateSim(-1, enWorkState.Normal);
            cadPd.OnCommandStateSim(enSimState.End);
            cadPd._cursor = null;
        }
        internal void T_Initial()
        {
            if (timer == null)
                return;
            timer.Interval = 1000;
        }
        /// <summary>
        /// Adds 100 ms per call up to 500; an interval of 1 first becomes 100. For example 400 goes
        /// to 500, while 500, or the default 1000, stays unchanged because adding 100 would pass
        /// 500.
        /// </summary>
        internal void T_Increases()
        {
            if (timer == null)
                return;
            if (timer.Interval == 1)
                timer.Interval = 100;
            if (timer.Interval + 100 > 500)
                return;
            timer.Interval += 100;
        }
        /// <summary>
        /// Subtracts 100 ms, but a result of 0 or less becomes 1 instead, because a WinForms Timer
        /// interval must be above zero. For example 300 goes to 200, and 100 goes to 1.
        /// </summary>
        internal void T_Decreases()
        {
            if (timer == null)
                return;
            if (timer.Interval - 100 <= 0)
            {
                timer.Interval = 1;
                return;
            }
            timer.Interval -= 100;
        }
        #region IDisposable Members
        /// <summary>
        /// Releases the timer whether or not disposing is true; unlike DestroySim, it resets no
        /// item states and sends no panel notification.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (timer != null)
                {
                    timer.Enabled = false;
                    timer.Tick -= new EventHandler(Timer_Tick);
                    timer.Dispose();
                    timer = null;
                }
            }
            disposed = true;
        }
        /// <summary>
        /// A result of -1 skips that key and loops on to the next one within the same tick. A
        /// result of 0 advances the key and redraws once. A result of 1 ends the simulation. Any
        /// other value returns without advancing the key.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            short state;
            do
            {
                state = cadPd._worksFaceList.SetStateSim(primaryKey, enWorkState.Normal);
                switch (state)
                {
                    case -1:
                        primaryKey += 1;
                        break;
                    case 0:
                        primaryKey += 1;
                        cadPd.Draw();
                        return;
                    case 1:
                        // End disables the timer, so no further ticks arrive after the last item.
                        End();
                        return;
                    default:
                        return;
                }
            } while (state == -1);
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
