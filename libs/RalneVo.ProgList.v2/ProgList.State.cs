// The list state the list manager (057) reads and sets on the program list: its file, whether it
// is modified or running, its repetitions and execution row, the bench position the list and each
// of its rows keep, the spoilboard options and the colours and fonts of the view.
using System.Collections.Generic;
using System.Drawing;
using RalneVo.WorkBed.v2;

namespace RalneVo.ProgList.v2
{
    public partial class RowData
    {
        /// <summary>The list row a program row belongs to (null for a list row or a top program).</summary>
        public RowData father;
        public BenchPosition benchData;
        public bool hasBanchData;
        /// <summary>The row's bench position comes from outside the list (not saved with it).</summary>
        public bool ExternalBenchData;
        public List<int> disabledWorks = new List<int>();
        public List<int> sequencedWscWorks = new List<int>();

        private readonly List<BenchPosition> benchPositionings = new List<BenchPosition>();
        private int activePositioning;

        public List<BenchPosition> BenchPositionings { get { return benchPositionings; } }

        public int GetBenchPositioningCount()
        {
            return benchPositionings.Count;
        }

        /// <summary>The n-th bench positioning of the row, counted from 1.</summary>
        public BenchPosition GetBenchPositioning(int n)
        {
            return n >= 1 && n <= benchPositionings.Count ? benchPositionings[n - 1] : null;
        }

        public int GetActivePositioning()
        {
            return activePositioning;
        }

        public void InizializeActivePositioning()
        {
            activePositioning = benchPositionings.Count > 0 ? 1 : 0;
        }
    }

    public partial class ProgList
    {
        public bool Modified { get; set; }
        public bool ListInStart { get; set; }
        /// <summary>While set, changes raise no notification.</summary>
        public bool LockNotify { get; set; }
        public bool ReadOnly { get; set; }
        public bool BenchEnabled { get; set; }
        public bool MultiModule { get; set; }
        public bool ShowFieldForm { get; set; }
        public bool LockPrograms { get; set; }
        public bool EnabledGraphics { get; set; }

        public string FileName { get; set; } = "";
        /// <summary>The bench positioning policy of the list.</summary>
        public string Criterion { get; set; } = "";
        public string CornerString { get; set; } = "";
        public List<string> DevicesToSave { get; set; } = new List<string>();

        public long ListRepetitions { get; set; } = 1;
        public long ListRepetitionsCurrent { get; set; }
        public long ExecutionRow { get; set; }
        public int StartRow { get; set; } = 1;
        public int EndRow { get; set; }
        public int AccelerationFactor { get; set; } = 1;

        /// <summary>The list's bench position (the bench of all its programs).</summary>
        public BenchPosition BenchData { get; set; }
        public bool HasBanchData { get { return BenchData != null; } }

        // panel sizes of the list: length, height, thickness
        public double TL { get; set; }
        public double TH { get; set; }
        public double TS { get; set; }

        public bool EnabledSpoilBoardLeft { get; set; }
        public bool EnabledSpoilBoardRight { get; set; }
        public bool EnabledPodsSpoilBoard { get; set; }
        public double ThicknessSpoilBoardLeft { get; set; }
        public double ThicknessSpoilBoardRight { get; set; }
        public double ThicknessPodsOnSpoilBoard { get; set; }

        public Color BkColor { get; set; } = Color.White;
        public Color TextColor { get; set; } = Color.Black;
        public Color BkColorListRow { get; set; } = Color.LightGray;
        public Color TextColorListRow { get; set; } = Color.Black;
        public Color BkColorSelection { get; set; } = Color.Navy;
        public Color TextColorSelection { get; set; } = Color.White;
        public Color BkColorLevel2 { get; set; } = Color.LightSkyBlue;
        public Color TextColorLevel2 { get; set; } = Color.Black;
        public Color BkColorExecution { get; set; } = Color.Red;
        public Color TextColorExecution { get; set; } = Color.White;
        public Font ListFont { get; set; }
        public int MinHeaderWidth { get; set; }
        public int TreeWidth { get; set; }

        public int RowCount { get { return Rows.Count; } }
        public long ColCount { get { return Columns.Count; } }
        /// <summary>Rows that run: programs, not list rows.</summary>
        public int ExeRowCount { get { return Rows.FindAll(r => !r.islist).Count; } }
        /// <summary>The selected row's index, or -1.</summary>
        public int ActiveRow { get { return SelectedRows.Count > 0 ? Rows.IndexOf(SelectedRows[0]) : -1; } }

        public RowData GetActiveRow()
        {
            return SelectedRows.Count > 0 ? SelectedRows[0] : null;
        }
    }
}
