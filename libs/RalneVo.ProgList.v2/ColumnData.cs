// The list's column layout as the list manager (057) reads it: the keys (cell indexes) of the
// enable, length and height columns (-1 when the list has no such column), whether the list shows
// its panel dimensions and repetitions, and which fields may be mirrored.
namespace RalneVo.ProgList.v2
{
    public static class ColumnData
    {
        public static int EnableColKey = -1;
        public static int LengthColKey = -1;
        public static int HeightColKey = -1;
        public static bool EnabledListDimensions;
        public static bool HideListRepetitions;
        /// <summary>One entry a field: whether a program may be mirrored on it.</summary>
        public static bool[] MirrorSettings;
    }
}
