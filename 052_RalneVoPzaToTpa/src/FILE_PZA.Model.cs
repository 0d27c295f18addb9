using System;
using System.Collections.Generic;
using RalneVo.CadGeos.v2;

namespace RalneVo.PzaToTpa
{
    /// <summary>
    /// Faces of the panel: Side1 front, Side2 back, Side3..Side6 the edges.
    /// </summary>
    public enum enCara
    {
        Side1 = 1,
        Side2 = 2,
        Side3 = 3,
        Side4 = 4,
        Side5 = 5,
        Side6 = 6,
    }

    /// <summary>
    /// Kind of piece in files up to version 3.
    /// </summary>
    public enum enPieceType
    {
        NONE = 0,
        LATERAL = 1,
    }

    /// <summary>
    /// Kind of piece in the assembly, files after version 3.
    /// </summary>
    public enum enAssemblyType
    {
        NONE = 0,
        LATERAL = 1,
        LATERAL_SUP = 2,
        CORNER_LATERAL = 3,
    }

    /// <summary>
    /// The model of a PZA piece: header, panel and its works by face.
    /// </summary>
    public partial struct FILE_PZA
    {
        public HEADER Header;
        public PIECE Piece;
        public Dictionary<enCara, List<object>> Works;

        public struct HEADER
        {
            public int Version;
        }

        public struct PIECE
        {
            /// <summary>Length (X) and height (Y) of the panel.</summary>
            public double L;
            public double H;
            public enPieceType Type;
            public enAssemblyType AssemblyType;
            /// <summary>Side of the panel that faces the machine: 0 or 1.</summary>
            public short TpaSide;
            /// <summary>Grain: 0 none, 1 along the length, 2 along the height.</summary>
            public int Grain;
        }

        /// <summary>A hole at Qx, Qy on a face; Offset is its depth position on an edge.</summary>
        public class FORO
        {
            public enCara Side;
            public double Qx;
            public double Qy;
            public double Offset;

            public FORO Clone()
            {
                return (FORO)MemberwiseClone();
            }
        }

        /// <summary>A rectangular milling from the corner Qx, Qy, DL long and DH high.</summary>
        public class FRESATA
        {
            public enCara Side;
            public double Qx;
            public double Qy;
            public double DL;
            public double DH;
            /// <summary>0 across the length, 1 along it.</summary>
            public int Type;

            public FRESATA Clone()
            {
                return (FRESATA)MemberwiseClone();
            }
        }

        /// <summary>A profile through Points, placed at Qx.</summary>
        public class PROFILO
        {
            public enCara Side;
            public double Qx;
            public CAD_PNT3D[] Points = new CAD_PNT3D[0];

            public PROFILO Clone()
            {
                PROFILO p = (PROFILO)MemberwiseClone();
                p.Points = (CAD_PNT3D[])Points.Clone();
                return p;
            }
        }

        /// <summary>A curve through Points.</summary>
        public class POLICURVA
        {
            public enCara Side;
            public CAD_PNT3D[] Points = new CAD_PNT3D[0];

            public POLICURVA Clone()
            {
                POLICURVA p = (POLICURVA)MemberwiseClone();
                p.Points = (CAD_PNT3D[])Points.Clone();
                return p;
            }
        }

        /// <summary>
        /// Whether the list holds work to be turned onto the other face.
        /// </summary>
        internal bool FlipFace(Dictionary<enCara, List<object>> WorkList)
        {
            return WorkList != null && WorkList.Count > 0;
        }
    }

    /// <summary>
    /// A milling seen as a groove: its kind and its span along the length.
    /// </summary>
    public class GROOVE
    {
        public int Type;
        public double H;

        public GROOVE(FILE_PZA.FRESATA Groove)
        {
            Type = Groove.Type;
            H = Groove.DL;
        }
    }
}
