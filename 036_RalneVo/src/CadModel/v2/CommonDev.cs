namespace RalneVo.CadModel.v2
{
    /// <summary>
    /// Command keys of the filter editor (035's frmFilter tests CommonSet.m_KeyTool against them):
    /// the keys the CAD program's settings menu sets before it opens the editor.
    /// </summary>
    public static class CommonDev
    {
        /// <summary>Layers (codes) filter: idSetLayers.</summary>
        public const string m_ToolFilterSet = "_FILTROCODICI";
        /// <summary>Configurations filter: idSetSpec.</summary>
        public const string m_ToolFilter = "_FILTROCONFIGURAZIONI";
        /// <summary>Exclusions filter: idSetExcl.</summary>
        public const string m_ToolExclude = "_FILTROESCLUSIONI";
    }
}
