namespace RalneVo.TaltaNo {
    // The members FormMain.OpenProgram sets on the other version of this dialog (with preview,
    // converter list, shape and model choices); this version has no such panes, so they are kept.
    public partial class MyOpenFile {
        public bool EnableShape;
        public bool EnableModel;
        public void EnableGraf(bool bShowPrev, bool bShowPrevGeo, bool bCheckPrev) { }
        public void EnableIndex(int mIdxPrg, int mIdxMacro, int mIdxAll, int nConvFirst, int[] arrConv, bool bAskArgs, bool bCustom) {
            EnableIndex(mIdxPrg, mIdxMacro, mIdxAll);
        }
    }
}
