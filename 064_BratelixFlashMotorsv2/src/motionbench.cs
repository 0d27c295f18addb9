/*
 * Holds per-rail and per-cup motion requests. MotionBench keeps one list of 16 MotionRail objects
 * per semiarea, each MotionRail holding 16 MotionParameters. Its indexer picks the list from
 * MainModule.SARails and EnableSingleArea, and OrderByIncMov sorts both lists by descending
 * absolute MovInc.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Bratelix.FlashMotors.v2
{
    public class MotionParameters
    {
        public bool AbilSend;
        public double MovInc;
        public double MovAbs;
        public int Pos;
        public int nVent;
        public int nTrav;
    }

    public class MotionRail
    {
        /// <summary>
        /// MotionBench's getter sets this on every read; its setter does not.
        /// </summary>
        public int Semiarea;
        public bool AbilSend;
        public double MovInc;
        public double MovAbs;
        public int nVent;
        public int nTrav;
        public List<MotionParameters> MotionCups;

        public MotionRail() : base()
        {
            MotionCups = new List<MotionParameters>();
            int i = 1;
            do
            {
                MotionCups.Add(new MotionParameters());
                i = i + 1;
            }
            while (i <= 16);
        }
    }

    public class MotionBench
    {
        private List<MotionRail> _MotionRailsSemiarea1;       // Oggetto che contiene tutti i parametri delle travi
        private List<MotionRail> _MotionRailsSemiarea2;

        /// <summary>
        /// List.Sort is not stable, so rails with equal absolute MovInc may swap, and list
        /// positions no longer follow insertion order.
        /// </summary>
        public void OrderByIncMov()
        {
            var OrdMovInc = new OrderByIncMovment();
            _MotionRailsSemiarea1.Sort(OrdMovInc.Compare);
            _MotionRailsSemiarea2.Sort(OrdMovInc.Compare);
            OrdMovInc = null;
        }

        /// <summary>
        /// Index is used unchanged in both lists: with SARails 8 and two areas, Index 10 reads
        /// _MotionRailsSemiarea2[10], not [2]. Index must stay below 16.
        /// </summary>
        [IndexerName("MotionRails")]
        public MotionRail this[int Index]
        {
            get
            {
                if (Index < MainModule.SARails)
                {
                    var argMotionRail = _MotionRailsSemiarea1[Index];
                    // The getter stamps Semiarea on the stored object itself, so even a read
                    // changes it.
                    argMotionRail.Semiarea = 1; return argMotionRail;
                }
                else if (MainModule.MainParameters.EnableSingleArea == false)
                {
                    var argMotionRail1 = _MotionRailsSemiarea2[Index];
                    argMotionRail1.Semiarea = 2; return argMotionRail1;
                }
                else
                {
                    var argMotionRail2 = _MotionRailsSemiarea1[Index];
                    argMotionRail2.Semiarea = 1; return argMotionRail2;
                }
            }

            set
            {
                if (Index < MainModule.SARails)
                {
                    _MotionRailsSemiarea1[Index] = value;
                }
                else
                {
                    if (MainModule.MainParameters.EnableSingleArea == false)
                    {
                        _MotionRailsSemiarea2[Index] = value;
                    }
                    else
                    {
                        _MotionRailsSemiarea1[Index] = value;
                    }
                }
            }
        }


        /// <summary>
        /// Both lists get 16 rails up front, even in single-area mode.
        /// </summary>
        public MotionBench()
        {
            _MotionRailsSemiarea1 = new List<MotionRail>();
            _MotionRailsSemiarea2 = new List<MotionRail>();
            int i = 1;
            do
            {
                _MotionRailsSemiarea1.Add(new MotionRail());
                _MotionRailsSemiarea2.Add(new MotionRail());
                i = i + 1;
            }
            while (i <= 16);
        }
    }
}
