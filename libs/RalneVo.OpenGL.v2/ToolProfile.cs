// RalneVo.OpenGL.v2: the flat profile of a revolution tool (lines and arcs in the XY plane, x the
// distance from the rotation axis), as the list manager's bench reads it to build the tool's solid.
using System.Collections.Generic;

namespace RalneVo.OpenGL.v2
{
    public abstract class OGLEntity
    {
    }

    public class OGLLine : OGLEntity
    {
        public float[] Vertex1 = new float[3];
        public float[] Vertex2 = new float[3];

        public OGLLine() { }

        public OGLLine(float x1, float y1, float x2, float y2)
        {
            Vertex1[0] = x1; Vertex1[1] = y1;
            Vertex2[0] = x2; Vertex2[1] = y2;
        }
    }

    public class OGLArc : OGLEntity
    {
        public float CenterX;
        public float CenterY;
        /// <summary>Signed: negative for a clockwise arc.</summary>
        public float Radius;
        /// <summary>Degrees.</summary>
        public float StartAngle;
        public float EndAngle;
    }

    public class ToolProfile
    {
        public List<OGLEntity> Entities = new List<OGLEntity>();
    }
}
