/*
 * Adds a text view of the per-part flag array arrNoPlacedCl and defines StcOneplacement, a mutable
 * struct of per-placement working state. Initialize puts that state into a known starting
 * condition.
 */
using System.Collections.Generic;
using RalneVo.ClsShape.CadClipper;

namespace RalneVo.ClsShape.CadShapeDef
{
    partial class ThreadPlacement
    {
        partial struct StcOnePart
        {
            public string NoPlacedCl
            {
                get
                {
                    // A null array returns a fixed marker, so a missing array can be told apart
                    // from an empty one, which yields "".
                    if (arrNoPlacedCl == null)
                    {
                        return
                            "<<NO USED>>";
                    }
                    string st = "";
                    int nn = 1;
                    foreach (bool ok in arrNoPlacedCl)
                    {
                        st += (ok == true ? "T" : "F");
                        // nn counts flags on the current output line. After the 90th flag, an HTML
                        // line break is added and counting restarts at 1. For example, 200 flags
                        // give lines of 90, 90 and 20 letters.
                        if (nn == 90)
                        {
                            st += "<br/>";
                            nn = 1;
                        }
                        else
                        {
                            nn++;
                        }
                    }
                    return st;
                }
            }
        }
        struct StcOneplacement
        {
            public bool inThread;
            public bool inNfp;
            public int cntNfp;
            public int pathSource;
            public int idk_bin;
            public IntPoint pZero;
            public int rotUsed;
            public bool CLpart;
            public bool bGrid;
            public int modoGrid;
            public bool chgGrid;

            public ONE_ADAM path;
            public List<List<IntPoint>> finalNfp;
            public int indexInNfp;
            public ONE_PLACEMENT placeOld;
            public ONE_PLACEMENT placeOne;
            public bool isPointRecovered;
            public int nposInBest;

            /// <summary>
            /// Resets every field. idk_bin and indexInNfp start at -1 rather than the zero a
            /// default struct holds, and path gets a new ONE_ADAM instead of staying at its default
            /// value.
            /// </summary>
            public void Initialize()
            {
                inThread = false;
                inNfp = false;
                cntNfp = 0;
                pathSource = 0;
                idk_bin = -1;
                pZero = new IntPoint();
                rotUsed = 0;
                CLpart = false;
                bGrid = false;
                modoGrid = 0;
                chgGrid = false;

                path = new ONE_ADAM();
                finalNfp = null;
                indexInNfp = -1;
                placeOld = default(ONE_PLACEMENT);
                // Each placement field is first set to its default and then initialized in place,
                // so both start from the same state.
                placeOld.Initialize();
                placeOne = default(ONE_PLACEMENT);
                placeOne.Initialize();
                isPointRecovered = false;
                nposInBest = 0;
            }
        }
    }
}
