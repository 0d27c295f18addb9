/*
 * Holds fixed string names in nested static classes, with no behavior or state. Each is a C#
 * const, so code that references one embeds its literal value and must be rebuilt if that value
 * changes.
 */
namespace ISOCNC.ConfigXML
{
    public static class AlbyConfigurationNNs
    {
        public static class ExplicitKinematicsAlbyMatricesNNs
        {
            /// <summary>
            /// The direct names are the axis letters X, Y, Z, C, B, each prefixed with a lowercase
            /// v.
            /// </summary>
            public const string directVXNN = "vX";
            public const string directVYNN = "vY";
            public const string directVZNN = "vZ";
            public const string directVCNN = "vC";
            public const string directVBNN = "vB";
            /// <summary>
            /// The inverse names are the bare axis letters, in the same order as the direct names.
            /// </summary>
            public const string inverseXNN = "X";
            public const string inverseYNN = "Y";
            public const string inverseZNN = "Z";
            public const string inverseCNN = "C";
            public const string inverseBNN = "B";
            /// <summary>
            /// Eight head columns, numbered from 1.
            /// </summary>
            public const string headCol1 = "headCol1";
            public const string headCol2 = "headCol2";
            public const string headCol3 = "headCol3";
            public const string headCol4 = "headCol4";
            public const string headCol5 = "headCol5";
            public const string headCol6 = "headCol6";
            public const string headCol7 = "headCol7";
            public const string headCol8 = "headCol8";
            /// <summary>
            /// The values use the shorter th prefix instead of the full toolHolder wording; five
            /// columns.
            /// </summary>
            public const string toolHolderCol1 = "thCol1";
            public const string toolHolderCol2 = "thCol2";
            public const string toolHolderCol3 = "thCol3";
            public const string toolHolderCol4 = "thCol4";
            public const string toolHolderCol5 = "thCol5";
            /// <summary>
            /// Two tool columns.
            /// </summary>
            public const string toolCol1 = "toolCol1";
            public const string toolCol2 = "toolCol2";
        }
    }
}
