/*
 * Stores one point of a path: a 3D position and the list of tool entries that work there.
 * ApplyResult fills both from a SheetPlacer at a given index, and Clone deep-copies them. The
 * other methods scan the tool list and reduce it to one value: a bitmask of sort keys, the entry
 * that reaches farthest, minimums of three values resolved through BeamElement, or maximums of
 * thickness, depth and plunge depth. Each scan starts from a fixed seed, so an empty list returns
 * that seed.
 */
using System;
using System.Windows.Forms;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using RalneVo.Tecno.v2;
using RalneVo.CadGeos.v2;
// using RalneVo.PrinefenIni.v2; (no file holds it; nothing of it is used)
using RalneVo.CadOpti.v2;
// using RalneVo.PrinefenLanguage.v2; (no file holds it; nothing of it is used)
using RalneVo.ClassLibraries;
using Collections;
using Tools;
using Machining;
using PanelLayout;
using Beams;

namespace Points
{
    internal class PathPoint
    {
        private ToolList oOptiPath;

        private CAD_PNT3D pPoint;

        internal PathPoint()
        {
            pPoint = new CAD_PNT3D();
            // The list starts empty with room for 50 entries; ApplyResult later replaces it
            // instead of adding to it.
            oOptiPath = new ToolList(50);
        }

        internal ToolList GetTools()
        {
            return oOptiPath;
        }

        internal CAD_PNT3D GetPosition()
        {
            return pPoint;
        }

        internal void ApplyResult(SheetPlacer placer, int i)
        {
            pPoint.PntSet(placer.GetPoints()[i].x,
                placer.GetPoints()[i].y,
                placer.GetPoints()[i].z);

            if (oOptiPath != null)
            {
                // Because the placer's group is cloned, later changes on one side do not reach the
                // other.
                oOptiPath = placer.GetGroups()[i].Clone();
            }         
        }

        /// <summary>
        /// Sort keys 1 to 100 are spread over five words of 20 keys each. The key minus the word's
        /// base becomes the index passed to SetBitUInt32, so key 27 goes to word 1 with index 6.
        /// Keys above 100 are not recorded.
        /// </summary>
        internal uint[] GetToolBitmask()
        {
            uint[] bitPaths = new uint[5];

            foreach (ToolEntry tool in GetTools())
            {
                if (tool.GetMeasure().GetSortKey() <= 20)
                {
                    bitPaths[0] = BitUtils.SetBitUInt32(bitPaths[0], tool.GetMeasure().GetSortKey() - 1);
                }
                else if (tool.GetMeasure().GetSortKey() <= 40)
                {
                    bitPaths[1] = BitUtils.SetBitUInt32(bitPaths[1], tool.GetMeasure().GetSortKey() - 21);
                }
                else if (tool.GetMeasure().GetSortKey() <= 60)
                {
                    bitPaths[2] = BitUtils.SetBitUInt32(bitPaths[2], tool.GetMeasure().GetSortKey() - 41);
                }
                else if (tool.GetMeasure().GetSortKey() <= 80)
                {
                    bitPaths[3] = BitUtils.SetBitUInt32(bitPaths[3], tool.GetMeasure().GetSortKey() - 61);
                }
                else if (tool.GetMeasure().GetSortKey() <= 100)
                {
                    bitPaths[4] = BitUtils.SetBitUInt32(bitPaths[4], tool.GetMeasure().GetSortKey() - 81); 
                }
            }

            return bitPaths;
        }

        /// <summary>
        /// Only entries that have a round tool take part, and each end position is taken along that
        /// tool's orientation. The result is null when no entry has a round tool or no end position
        /// is above zero.
        /// </summary>
        internal ToolEntry FindLongestTool()
        {
            double maxDistance = 0.0;
            ToolEntry longest = null;

            foreach (ToolEntry tool in GetTools())
            {
                if (tool.GetRoundTool() != null && tool.GetMeasure().GetEndPosition(tool.GetRoundTool().Orientation) > maxDistance)
                {
                    maxDistance = tool.GetMeasure().GetEndPosition(tool.GetRoundTool().Orientation);
                    longest = tool;
                }
            }

            return longest;
        }

        /// <summary>
        /// Every entry must have a round tool that is a BeamElement, because each one is cast
        /// without a check. With no tools the result stays double.MaxValue. The Wy and Wz versions
        /// below work the same way with the upper and lower values.
        /// </summary>
        internal double GetMinimumWxDistance(MachineProfile gShroud)
        {
            double min = double.MaxValue;
            double tmp = 0.0;

            foreach (ToolEntry tool in GetTools())
            {
                tmp = ((BeamElement)tool.GetRoundTool()).ResolveBaseValue(gShroud, tool.GetMeasure());

                if (tmp < min)
                {
                    min = tmp;
                }
            }

            return min;
        }

        internal double GetMinimumWyDistance(MachineProfile gShroud)
        {
            double min = double.MaxValue;
            double tmp = 0.0;

            foreach (ToolEntry tool in GetTools())
            {
                tmp = ((BeamElement)tool.GetRoundTool()).ResolveUpperValue(gShroud, tool.GetMeasure());

                if (tmp < min)
                {
                    min = tmp;
                }
            }

            return min;
        }

        internal double GetMinimumWzDistance(MachineProfile gShroud)
        {
            double min = double.MaxValue;
            double tmp = 0.0;

            foreach (ToolEntry tool in GetTools())
            {
                tmp = ((BeamElement)tool.GetRoundTool()).ResolveLowerValue(gShroud, tool.GetMeasure());

                if (tmp < min)
                {
                    min = tmp;
                }
            }

            return min;
        }

        internal double GetMaximumWwValue(MachineProfile gShroud)
        {
            BeamElement beam = null;
            // The scan starts at zero, so an empty list, or one whose thicknesses are all zero or
            // less, returns 0.
            double max = 0.0;

            foreach (ToolEntry tool in GetTools())
            {
                beam = (BeamElement)tool.GetRoundTool();

                if (beam.Thickness2 > max)
                {
                    max = beam.Thickness2;
                }
            }

            return max;
        }

        /// <summary>
        /// The depth is taken along each entry's round tool orientation, so every entry needs a
        /// round tool. An empty list gives 0.
        /// </summary>
        internal double GetMaxReach()
        {
            double max = 0.0;

            foreach (ToolEntry tool in GetTools())
            {
                max = Math.Max(max, tool.GetMeasure().GetDepth(tool.GetRoundTool().Orientation));
            }

            return max;
        }

        internal int GetMaxTimeMs()
        {
            double max = 0.0;

            foreach (ToolEntry tool in GetTools())
            {
                max = Math.Max(max, tool.GetMeasure().GetPlungeDepth());
            }

            // The largest plunge depth is multiplied by 1000 and rounded by Convert.ToInt32, which
            // rounds halves to even: 0.0125 gives 12.5, which becomes 12.
            return Convert.ToInt32(max * 1000.0);
        }

        internal PathPoint Clone()
        {
            PathPoint oNewOPC = new PathPoint();

            // The coordinates are copied one by one, so the clone gets its own point instead of
            // sharing the original's.
            oNewOPC.pPoint.PntSet(pPoint.x, pPoint.y, pPoint.z);

            oNewOPC.oOptiPath = oOptiPath.Clone();

            return oNewOPC;
        }
    }
}
