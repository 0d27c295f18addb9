/*
 * Mutable error record; Initialize sets message index and line to -1 and counts, face and code to
 * 0, leaving the three argument strings and sMsg untouched.
 */
namespace RalneVo.WSC.v2
{
    public struct ErroreFix
    {
        public int nMsgEr;
        public uint nArgs;
        public MultiByte sArg1, sArg2, sArg3;
        public uint nFace;
        public int nLine;
        public MultiByte sMsg;
        public uint nCodeEr;

        public void Initialize()
        {
            this.nMsgEr = -1;
            this.nArgs = 0;
            this.nFace = 0;
            this.nLine = -1;
            this.nCodeEr = 0;
        }
    }
}
