// Stand-in for the piece engine COM server ALBPIECEOPLib.CAlbPiece (no COM here): it keeps one piece
// in memory and answers from it.
using System;
using System.Collections.Generic;
using RalneVo.CadModel.v2;

namespace ALBPIECEOPLib
{
    public partial class CAlbPiece : ICAlbPiece, IPieceSect, IPieceEdit, IPieceSide, IPieceInit, IPieceResol, IPieceOpti, IPieceTools
    {
    }
}
