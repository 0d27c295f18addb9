// Stand-in for the enums of the FlexCell grid control library (FlexCell.dll) that the parts use.
namespace FlexCell
{
    public enum AlignmentEnum
    {
        General,
        LeftCenter,
        CenterCenter,
        RightCenter,
        flexAlignLeftCenter = LeftCenter,
    }

    public enum CellTypeEnum
    {
        TextBox,
        flexCellTypeCheckBox,
    }

    public enum ScrollBarsEnum
    {
        None,
        Horizontal,
        Vertical,
        Both,
    }

    public enum FixedRowColStyleEnum
    {
        Flat,
        HighlightWithRaisedEffect,
    }
}
