using RalneVo.Base;

namespace RalneVo.Base.VectorAlgebra
{
    //Classe di utility
    internal static class UsefulValues
    {
        //const generale di tuple
        ///<summary>Standard dimensions of matricesand vectors!</summary>
        public const ushort dim = 3;
    }//fine Classe di utilità interna
}
