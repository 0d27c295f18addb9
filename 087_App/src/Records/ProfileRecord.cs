/*
 * Holds one row of a two-dimensional object table as typed fields that the rest of the assembly
 * reads and writes directly. TryReadRecord converts the row's cells into fields and picks the
 * column layout from the code in column 0. Clone gives an independent copy, and IsSameAs compares
 * two records field by field. A row overwrites only the fields its layout names, so an instance
 * reused across rows keeps the other fields from earlier reads.
 */
using System;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
// using RalneVo.TpaLanguage.v2; (no file holds it; nothing of it is used)
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using RalneVo.Tecno.v2;
// using RalneVo.TpaIni.v2; (no file holds it; nothing of it is used)

namespace Records
{
    /// <summary>
    /// There is no constructor, so every field of a new instance is zero until TryReadRecord or
    /// direct assignment sets it.
    /// </summary>
    internal class ProfileRecord
    {
        #region<<< Değişkenler >>>
        /// <summary>
        /// Read from column 0 on every call and used to choose the layout; it is set before any
        /// other field, so it changes even when the rest of the row fails to convert.
        /// </summary>
        internal int RecordCode;
        internal int GroupId;
        internal int SectionId;
        /// <summary>
        /// Its column depends on the layout: column 4 for code 2501, and column 3 for 2502 and for
        /// the default layout.
        /// </summary>
        internal int TypeCode;
        internal int StateCode;
        internal double Weight;
        internal double Ratio;
        internal double Offset;
        /// <summary>
        /// Only the default layout reads it (column 8), and IsSameAs does not compare it.
        /// </summary>
        internal double Scale;
        internal int Layer;
        internal int Tier;
        internal int Level;
        /// <summary>
        /// Its column differs by layout: column 28 for 2501, column 6 for 2502, and column 13 for
        /// the default.
        /// </summary>
        internal int Step;
        internal int ItemCount;
        internal int ShapeCode;

        /// <summary>
        /// Layout 2502 reads it through Convert.ToInt32, which rounds half to even, so a cell of
        /// 2.5 stores 2.0 and 3.5 stores 4.0. The default layout keeps the fraction.
        /// </summary>
        internal double Span;
        internal int Mode;
        internal double Start;

        internal double Lead;
        internal double Lag;

        internal double Amount;
        internal double Rate;
        internal double Gain;

        internal double Bias;
        internal double Drift;
        internal double Decay;

        internal double Spread;
        internal double Margin;
        internal double Reach;

        internal double Width;
        internal double Height;
        internal double Left;
        internal double Top;
        internal double Right;
        internal double Bottom;
        internal double Radius;
        internal double Angle;
        /// <summary>
        /// Depth is read by layout 2501 (column 26) and by the default layout (column 42). Depth
        /// and the fields from Pitch through Torque are left out of IsSameAs, so records that
        /// differ only there still match.
        /// </summary>
        internal double Depth;
        internal double Pitch;
        internal double Yaw;
        internal double Roll;
        internal double Sway;
        internal double Lift;
        internal double Thrust;
        internal double Pull;
        internal double Push;
        internal double Torque;
        internal int Flags;
        internal int Priority;
        internal int Channel;
        internal double Phase;
        internal double Frequency;
        internal double Velocity;
        internal double Duration;
        #endregion

        // Kinds of a path record, arc direction and arc plane, named by PathSegment (no file holds
        // them): the arc is 026's circular type; the directions follow Arc.Ccw = sweep != 0 and the
        // planes PathSegment's own comment (1 XZ, 2 YZ).
        internal enum TipoGeo { TIPOLINEA = 10, TIPOARCO = 11 }
        internal enum TipoArco { ARCO_CW = 0, ARCO_CCW = 1 }
        internal enum TipoPlano { XY = 0, XZ = 1, YZ = 2 }

        /// <summary>
        /// Fills fields from one row of the table and returns false if any conversion or index
        /// throws. There is no rollback, so a false result can leave some fields from this row and
        /// the rest from earlier values. The caller supplies a row index that is valid for the
        /// table's first dimension. Each layout also needs enough columns: 29 for 2501, 35 for 2502
        /// and 56 for the default.
        /// </summary>
        internal bool TryReadRecord(object[,] table, int row)
        {
            bool success = true;

            try
            {
                // Convert.ToInt16 throws OverflowException for values outside -32768..32767, which
                // yields false. It rounds a numeric cell, so 2501.4 becomes 2501. A null cell
                // gives 0, which falls to the default layout.
                RecordCode = Convert.ToInt16(table[row, 0]);
                switch (RecordCode)
                {
                    // Skips column 3 and columns 6 to 8. Some fields that share names with the
                    // default layout come from different columns here, for example Step from
                    // column 28 instead of 13.
                    case 2501:
                        GroupId = Convert.ToInt32(table[row, 1]);
                        SectionId = Convert.ToInt32(table[row, 2]);
                        TypeCode = Convert.ToInt32(table[row, 4]);
                        StateCode = Convert.ToInt32(table[row, 5]);
                        Amount = Convert.ToDouble(table[row, 9]);
                        Rate = Convert.ToDouble(table[row, 10]);
                        Gain = Convert.ToDouble(table[row, 11]);
                        Bias = Convert.ToDouble(table[row, 12]);
                        Drift = Convert.ToDouble(table[row, 13]);
                        Decay = Convert.ToDouble(table[row, 14]);
                        Spread = Convert.ToDouble(table[row, 15]);
                        Margin = Convert.ToDouble(table[row, 16]);
                        Reach = Convert.ToDouble(table[row, 17]);
                        Width = Convert.ToDouble(table[row, 18]);
                        Height = Convert.ToDouble(table[row, 19]);
                        Left = Convert.ToDouble(table[row, 20]);
                        Top = Convert.ToDouble(table[row, 21]);
                        Right = Convert.ToDouble(table[row, 22]);
                        Bottom = Convert.ToDouble(table[row, 23]);
                        Radius = Convert.ToDouble(table[row, 24]);
                        Angle = Convert.ToDouble(table[row, 25]);
                        Depth = Convert.ToDouble(table[row, 26]);
                        Yaw = Convert.ToDouble(table[row, 27]);
                        Step = Convert.ToInt32(table[row, 28]);
                        break;

                    // Reads columns 1 to 17, skips 18 to 32, then takes Width and Height from 33
                    // and 34. The default layout uses those two columns for Left and Top.
                    case 2502:
                        GroupId = Convert.ToInt32(table[row, 1]);
                        SectionId = Convert.ToInt32(table[row, 2]);
                        TypeCode = Convert.ToInt32(table[row, 3]);
                        StateCode = Convert.ToInt32(table[row, 4]);
                        Level = Convert.ToInt32(table[row, 5]);
                        Step = Convert.ToInt32(table[row, 6]);
                        ItemCount = Convert.ToInt32(table[row, 7]);
                        Span = Convert.ToInt32(table[row, 8]);
                        Amount = Convert.ToDouble(table[row, 9]);
                        Rate = Convert.ToDouble(table[row, 10]);
                        Gain = Convert.ToDouble(table[row, 11]);
                        Bias = Convert.ToDouble(table[row, 12]);
                        Drift = Convert.ToDouble(table[row, 13]);
                        Decay = Convert.ToDouble(table[row, 14]);
                        Spread = Convert.ToDouble(table[row, 15]);
                        Margin = Convert.ToDouble(table[row, 16]);
                        Reach = Convert.ToDouble(table[row, 17]);
                        Width = Convert.ToDouble(table[row, 33]);
                        Height = Convert.ToDouble(table[row, 34]);
                        break;

                    // Codes 2507, 2508, 2509 and 32000 set only RecordCode. Every other field
                    // keeps its previous value, and the method returns true.
                    case 2507:
                        break;

                    case 2508:
                        break;

                    case 2509:
                        break;

                    case 32000:
                        break;

                    // The listed codes and any unlisted code, including 0 from a null cell, use
                    // the widest layout. It reads columns 1 to 30 and 33 to 55 and skips 31 and
                    // 32. A narrower table throws IndexOutOfRangeException partway through, after
                    // the earlier columns are already stored.
                    case 2503:
                    case 2504:
                    case 2505:
                    case 2506:
                    default:
                        GroupId = Convert.ToInt32(table[row, 1]);
                        SectionId = Convert.ToInt32(table[row, 2]);
                        TypeCode = Convert.ToInt32(table[row, 3]);
                        StateCode = Convert.ToInt32(table[row, 4]);
                        Weight = Convert.ToDouble(table[row, 5]);
                        Ratio = Convert.ToDouble(table[row, 6]);
                        Offset = Convert.ToDouble(table[row, 7]);
                        Scale = Convert.ToDouble(table[row, 8]);
                        ShapeCode = Convert.ToInt32(table[row, 9]);
                        Layer = Convert.ToInt32(table[row, 10]);
                        Tier = Convert.ToInt32(table[row, 11]);
                        Level = Convert.ToInt32(table[row, 12]);
                        Step = Convert.ToInt32(table[row, 13]);
                        ItemCount = Convert.ToInt32(table[row, 14]);
                        Start = Convert.ToDouble(table[row, 15]);
                        Span = Convert.ToDouble(table[row, 16]);
                        Lead = Convert.ToDouble(table[row, 17]);
                        Lag = Convert.ToDouble(table[row, 18]);
                        Bias = Convert.ToDouble(table[row, 19]);
                        Spread = Convert.ToDouble(table[row, 20]);
                        Drift = Convert.ToDouble(table[row, 21]);
                        Margin = Convert.ToDouble(table[row, 22]);
                        Decay = Convert.ToDouble(table[row, 23]);
                        Reach = Convert.ToDouble(table[row, 24]);
                        Amount = Convert.ToDouble(table[row, 25]);
                        Rate = Convert.ToDouble(table[row, 26]);
                        Gain = Convert.ToDouble(table[row, 27]);
                        Width = Convert.ToDouble(table[row, 28]);
                        Height = Convert.ToDouble(table[row, 29]);
                        Mode = Convert.ToInt32(table[row, 30]);

                        Left = Convert.ToDouble(table[row, 33]);
                        Top = Convert.ToDouble(table[row, 34]);
                        Right = Convert.ToDouble(table[row, 35]);
                        Bottom = Convert.ToDouble(table[row, 36]);
                        Radius = Convert.ToDouble(table[row, 37]);
                        Angle = Convert.ToDouble(table[row, 38]);

                        Frequency = Convert.ToDouble(table[row, 39]);
                        Velocity = Convert.ToDouble(table[row, 40]);
                        Phase = Convert.ToDouble(table[row, 41]);
                        Depth = Convert.ToDouble(table[row, 42]);
                        Pitch = Convert.ToDouble(table[row, 43]);
                        Yaw = Convert.ToDouble(table[row, 44]);
                        Roll = Convert.ToDouble(table[row, 45]);
                        Sway = Convert.ToDouble(table[row, 46]);
                        Lift = Convert.ToDouble(table[row, 47]);
                        Thrust = Convert.ToDouble(table[row, 48]);
                        Pull = Convert.ToDouble(table[row, 49]);
                        Push = Convert.ToDouble(table[row, 50]);
                        Torque = Convert.ToDouble(table[row, 51]);

                        Flags = Convert.ToInt32(table[row, 52]);
                        Priority = Convert.ToInt32(table[row, 53]);
                        Channel = Convert.ToInt32(table[row, 54]);

                        Duration = Convert.ToDouble(table[row, 55]);
                        break;
                }
            }
            catch
            {
                // The bare catch takes every exception type: format errors from text such as
                // "abc", invalid casts from non-convertible objects, overflow and out-of-range
                // indexes.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Copies each of the 54 fields. All of them are value types, so later changes to either
        /// record do not affect the other.
        /// </summary>
        internal ProfileRecord Clone()
        {
            ProfileRecord temp = new ProfileRecord();

            temp.RecordCode = this.RecordCode;
            temp.GroupId = this.GroupId;
            temp.SectionId = this.SectionId;
            temp.TypeCode = this.TypeCode;
            temp.StateCode = this.StateCode;
            temp.Weight = this.Weight;
            temp.Ratio = this.Ratio;
            temp.Offset = this.Offset;
            temp.Scale = this.Scale;
            temp.Layer = this.Layer;
            temp.Tier = this.Tier;
            temp.Level = this.Level;
            temp.Step = this.Step;
            temp.ItemCount = this.ItemCount;

            temp.Start = this.Start;
            temp.Span = this.Span;
            temp.Lead = this.Lead;
            temp.Lag = this.Lag;

            temp.Bias = this.Bias;
            temp.Spread = this.Spread;
            temp.Drift = this.Drift;
            temp.Margin = this.Margin;
            temp.Decay = this.Decay;
            temp.Reach = this.Reach;

            temp.Amount = this.Amount;
            temp.Rate = this.Rate;
            temp.Gain = this.Gain;

            temp.Width = this.Width;
            temp.Height = this.Height;

            temp.Mode = this.Mode;

            temp.Left = this.Left;
            temp.Top = this.Top;
            temp.Right = this.Right;
            temp.Bottom = this.Bottom;
            temp.Radius = this.Radius;
            temp.Angle = this.Angle;

            temp.ShapeCode = this.ShapeCode;
            temp.Depth = this.Depth;
            temp.Pitch = this.Pitch;
            temp.Yaw = this.Yaw;
            temp.Roll = this.Roll;
            temp.Sway = this.Sway;
            temp.Lift = this.Lift;
            temp.Thrust = this.Thrust;
            temp.Pull = this.Pull;
            temp.Push = this.Push;
            temp.Torque = this.Torque;

            temp.Flags = this.Flags;
            temp.Priority = this.Priority;
            temp.Channel = this.Channel;
            temp.Frequency = this.Frequency;
            temp.Phase = this.Phase;
            temp.Velocity = this.Velocity;
            temp.Duration = this.Duration;

            return temp;
        }
        /// <summary>
        /// Returns false outright when both records share a SectionId. A record compared with its
        /// own Clone, or with itself, therefore never matches. Otherwise it needs equality on 42
        /// fields, leaving out SectionId, Scale, Depth and Pitch through Torque. A null other
        /// throws NullReferenceException at the first comparison.
        /// </summary>
        internal bool IsSameAs(ProfileRecord other)
        {
            if (SectionId == other.SectionId)
            {
                return false;
            }
            // Doubles are compared with exact ==, so values that differ only by rounding, such as
            // 0.1+0.2 and 0.3, do not match. A NaN in any compared double field makes the result
            // false. Because && stops at the first mismatch, the order of the list does not change
            // the result.
            return
                   Offset == other.Offset
                && Ratio == other.Ratio
                && Weight == other.Weight
                && RecordCode == other.RecordCode
                && Flags == other.Flags
                && Span == other.Span
                && Lead == other.Lead
                && ShapeCode == other.ShapeCode
                && Frequency == other.Frequency
                && Phase == other.Phase
                && Velocity == other.Velocity
                && Duration == other.Duration
                && Priority == other.Priority
                && Channel == other.Channel
                && GroupId == other.GroupId
                && Tier == other.Tier
                && Level == other.Level
                && StateCode == other.StateCode
                && TypeCode == other.TypeCode
                && Layer == other.Layer
                && Mode == other.Mode
                && Height == other.Height
                && Width == other.Width
                && Right == other.Right
                && Bottom == other.Bottom
                && Amount == other.Amount
                && Bias == other.Bias
                && Spread == other.Spread
                && Rate == other.Rate
                && Drift == other.Drift
                && Margin == other.Margin
                && Gain == other.Gain
                && Decay == other.Decay
                && Reach == other.Reach
                && Lag == other.Lag
                && Step == other.Step
                && Start == other.Start
                && ItemCount == other.ItemCount
                && Radius == other.Radius
                && Left == other.Left
                && Angle == other.Angle
                && Top == other.Top;
        }
    }
}
