// Stand-in for RalneVo.SelveZo.Simulator, the 3D machining simulator control (an OpenGL renderer
// with its own back-end), which no part holds. It draws nothing: it keeps the state and settings
// it is given and answers from them, so the list manager's simulator page runs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.SelveZo
{
    public class Simulator : UserControl
    {
        public enum LoadingState { OK, NotLoaded }

        public static int ModuleNumber;

        public delegate void OnMachineStateChangeHandler(object sender, OnMachineStateChangeArgs e);
        public delegate void OnExecutionTimerEndHandler(object sender, OnExecutionTimerEndArgs e);
        public event OnMachineStateChangeHandler onMachineStateChange;
        public event OnExecutionTimerEndHandler onExecutionTimerEnd;

        public class OnMachineStateChangeArgs : EventArgs
        {
            public int State;
            public OnMachineStateChangeArgs(int state) { State = state; }
        }

        public class OnExecutionTimerEndArgs : EventArgs
        {
            public TimeSpan ExeTime;
            public OnExecutionTimerEndArgs(TimeSpan exeTime) { ExeTime = exeTime; }
        }

        private DateTime _started;
        private bool _worldLoaded;

        public int Status { get; set; }
        public int Speed { get; private set; } = 100;
        public int Resolution { get; private set; } = 1;
        public double Precision { get; set; } = 0.1;
        public int FrameRate { get; set; } = 25;
        public LoadingState LoadingStatus { get; private set; } = LoadingState.OK;
        public bool TimerManagementEnabled { get; set; }
        public bool ToolsLoadingManagementEnabled { get; set; }
        public bool SpeedManagementEnabled { get; set; }
        public int TimerPeriod { get; set; } = 100;
        public int AALevel { get; set; }
        public int BufferType { get; set; }
        public double ToolOrthoTolerance { get; set; }
        public bool CollisionsManagementEnabled { get; set; }
        public bool CollisionsHighlightManagementEnabled { get; set; }
        public Color CollisionsColor { get; set; } = Color.Red;

        private void SetStatus(int status)
        {
            Status = status;
            onMachineStateChange?.Invoke(this, new OnMachineStateChangeArgs(status));
        }

        public bool Start()
        {
            if (!_worldLoaded) return false;
            _started = DateTime.Now;
            SetStatus(1);
            return true;
        }

        public bool Stop()
        {
            if (Status != 1) return false;
            SetStatus(2);
            return true;
        }

        public bool End()
        {
            if (Status == 0) return false;
            SetStatus(0);
            onExecutionTimerEnd?.Invoke(this, new OnExecutionTimerEndArgs(DateTime.Now - _started));
            return true;
        }

        public bool SetSpeed(int speed)
        {
            if (speed <= 0) return false;
            Speed = speed;
            return true;
        }

        public bool SetResolution(int resolution)
        {
            if (resolution <= 0) return false;
            Resolution = resolution;
            return true;
        }

        public bool ChangeView(double rotX, double rotY, double rotZ, double panX, double panY, double zoom) { return _worldLoaded; }
        public bool DefaultView() { return _worldLoaded; }
        public bool LoadWorld() { _worldLoaded = true; return true; }
        public bool UnloadWorld() { _worldLoaded = false; return true; }
        public bool UpdateCollisions() { return _worldLoaded; }
        public bool UpdateOutfit() { return _worldLoaded; }
        public bool SaveSettings() { return true; }
    }
}
