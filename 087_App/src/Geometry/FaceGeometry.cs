/*
 * Builds a face's local frame from one profile record and exposes it through read-only accessors.
 * The constructor reads three vertices and passes them to a Face to obtain its direction-cosine
 * axes, which it copies. It reverses the Z axis when the record's Level is 1, and it stores the
 * lengths of sides AB and AC. DrawingEntity reads VertexA and the three axes to place its items.
 * Static helpers turn a number or text into a label by swapping the digits 1 to 6 for strings from
 * a lookup table.
 */
using RalneVo.TorriNia;
using System;
using Records;
using u;

namespace Geometry
{
    class FaceGeometry
    {

        int layer;

        int group;

        Point3D vertexA;

        Point3D vertexB;

        Point3D vertexC;

        Vector3D xAxis;

        Vector3D yAxis;

        Vector3D zAxis;

        double width;

        double depth;

        int revision;

        int style;

        int color;

        int material;

        double sideAc;

        double sideAb;

        internal FaceGeometry(ProfileRecord record)
        {
            layer = record.Step;
            group = record.GroupId;
            revision = record.SectionId;
            style = record.TypeCode;
            color = record.StateCode;
            material = Convert.ToInt32(record.Span);
            vertexA = new Point3D(record.Amount, record.Rate, record.Gain);
            vertexB = new Point3D(record.Bias, record.Drift, record.Decay);
            vertexC = new Point3D(record.Spread, record.Margin, record.Reach);

            // The Face is used only to derive the axes and is not kept. A nonzero SectionId passes
            // true as its flag.
            Face face = new Face(vertexA, vertexB, vertexC, Convert.ToBoolean(record.SectionId));

            // width takes the record's Height and depth takes its Width, so Width() and Depth()
            // return those values under the swapped names.
            width = record.Height;
            depth = record.Width;

            // Edge lengths from vertex A to B and from A to C.
            sideAb = Point3D.DistanceFromPoint(vertexA, vertexB);
            sideAc = Point3D.DistanceFromPoint(vertexA, vertexC);

            xAxis.X = face.MxCosDir.XAxeVersor.X;
            xAxis.Y = face.MxCosDir.XAxeVersor.Y;
            xAxis.Z = face.MxCosDir.XAxeVersor.Z;

            yAxis.X = face.MxCosDir.YAxeVersor.X;
            yAxis.Y = face.MxCosDir.YAxeVersor.Y;
            yAxis.Z = face.MxCosDir.YAxeVersor.Z;

            zAxis.X = face.MxCosDir.ZAxeVersor.X;
            zAxis.Y = face.MxCosDir.ZAxeVersor.Y;
            zAxis.Z = face.MxCosDir.ZAxeVersor.Z;

            // Level 1 reverses the Z axis while X and Y stay as the Face gave them, so the frame's
            // handedness changes.
            if (record.Level == 1)
            {
                zAxis.X *= -1.0;
                zAxis.Y *= -1.0;
                zAxis.Z *= -1.0;
            }
        }

        internal int Layer()
        {
            return layer;
        }

        internal int Group()
        {
            return group;
        }

        internal int Material()
        {
            return material;
        }

        internal Point3D VertexA()
        {
            return vertexA;
        }

        internal Point3D VertexB()
        {
            return vertexB;
        }

        internal Point3D VertexC()
        {
            return vertexC;
        }

        internal Vector3D XAxis()
        {
            return xAxis;
        }

        internal Vector3D YAxis()
        {
            return yAxis;
        }

        internal Vector3D ZAxis()
        {
            return zAxis;
        }

        internal double Width()
        {
            return width;
        }

        internal double Depth()
        {
            return depth;
        }

        internal double SideAb()
        {
            return sideAb;
        }

        internal double SideAc()
        {
            return sideAc;
        }

        internal int Revision()
        {
            return revision;
        }

        internal int Style()
        {
            return style;
        }

        internal int Color()
        {
            return color;
        }

        /// <summary>
        /// Formats the integer with Convert.ToString before its digits are mapped.
        /// </summary>
        public static string BuildLabel(int value)
        {
            return BuildLabelText(Convert.ToString(value));
        }

        /// <summary>
        /// Walks the text one character at a time. Each of the digits 1 to 6 is replaced with a
        /// string from LookupTable, and every other character (including 0, 7, 8, 9 and a minus
        /// sign) is copied unchanged. Example: "-307" gives "-", the lookup for 3, "0" and "7".
        /// Empty text gives an empty string.
        /// </summary>
        public static string BuildLabelText(string text)
        {
            string label = String.Empty;
            for (int i = 0; i < text.Length; i++)
            {
                switch (text[i])
                {
                    case '1':
                        label += (LookupTable.bcq(1172));
                        break;
                    case '2':
                        label += (LookupTable.bcq(1178));
                        break;
                    case '3':
                        label += (LookupTable.bcq(1184));
                        break;
                    case '4':
                        label += (LookupTable.bcq(1190));
                        break;
                    case '5':
                        label += (LookupTable.bcq(1196));
                        break;
                    case '6':
                        label += (LookupTable.bcq(1202));
                        break;
                    default:
                        label += text[i];
                        break;
                }
            }
            return label;
        }

        public static string BuildCode(int value)
        {
            return BuildCodeFromText(Convert.ToString(value));
        }

        /// <summary>
        /// Uses exactly the same digit mapping as BuildLabelText, so both return the same string
        /// for the same input.
        /// </summary>
        public static string BuildCodeFromText(string text)
        {
            string code = String.Empty;
            for (int i = 0; i < text.Length; i++)
            {
                switch (text[i])
                {
                    case '1':
                        code += (LookupTable.bcq(1172));
                        break;
                    case '2':
                        code += (LookupTable.bcq(1178));
                        break;
                    case '3':
                        code += (LookupTable.bcq(1184));
                        break;
                    case '4':
                        code += (LookupTable.bcq(1190));
                        break;
                    case '5':
                        code += (LookupTable.bcq(1196));
                        break;
                    case '6':
                        code += (LookupTable.bcq(1202));
                        break;
                    default:
                        code += text[i];
                        break;
                }
            }
            return code;
        }
    }
}
