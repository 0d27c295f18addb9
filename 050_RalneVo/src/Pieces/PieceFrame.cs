/*
 * Builds a read-only local frame for one piece from a ConfigRecord and exposes it through getters.
 * The frame holds an origin and three axes taken from a Face built on the origin and two further
 * points. It also keeps sizes, the distances from the origin to three points, and several integer
 * attributes. Static helpers turn a number's digits into text in which digits 1 to 6 are replaced
 * by fixed markup tokens.
 */
using System;
using RalneVo.TorriNia;
using RalneVo.OptiK2.v35;
// using c; (no file holds it; nothing of it is used)

namespace Pieces
{
    internal class PieceFrame
    {
        private int number;
        private int kind;
        private Point3D origin;
        private Vector3D xAxis;
        private Vector3D yAxis;
        private Vector3D zAxis;
        private double width;
        private double height;
        private int orientation;
        private int level;
        private int sequence;
        private int category;
        /// <summary>
        /// Distances from the origin to the second, first and third record points, computed once in
        /// the constructor.
        /// </summary>
        private double lengthToSecond;
        private double lengthToFirst;
        private double lengthToThird;
        /// <summary>
        /// Fills every field from record; the Face is used only to read its axis versors and is not
        /// kept.
        /// </summary>
        internal PieceFrame(ConfigRecord record)
        {
            this.number = record.IntValue7;
            this.kind = record.IntValue1;
            // Id is stored as orientation and is also passed to Face as a boolean, where any
            // nonzero value becomes true.
            this.orientation = record.Id;
            this.level = record.IntValue2;
            this.sequence = record.IntValue3;
            this.category = record.IntValue10;
            this.origin = new Point3D(record.Value8, record.Value9, record.Value10);
            Point3D firstPoint = new Point3D(record.Value11, record.Value12, record.Value13);
            Point3D secondPoint = new Point3D(record.Value14, record.Value15, record.Value16);
            // Reads Value19, Value20 and Value23; this point feeds only lengthToThird.
            Point3D thirdPoint = new Point3D(record.Value19, record.Value20, record.Value23);
            Face face = new Face(this.origin, firstPoint, secondPoint, Convert.ToBoolean(record.Id));
            this.width = record.Value18;
            this.height = record.Value17;
            this.lengthToFirst = Point3D.DistanceFromPoint(this.origin, firstPoint);
            this.lengthToSecond = Point3D.DistanceFromPoint(this.origin, secondPoint);
            this.lengthToThird = Point3D.DistanceFromPoint(this.origin, thirdPoint);
            // The axes are copied component by component from the face's direction matrix.
            this.xAxis.X = face.MxCosDir.XAxeVersor.X;
            this.xAxis.Y = face.MxCosDir.XAxeVersor.Y;
            this.xAxis.Z = face.MxCosDir.XAxeVersor.Z;
            this.yAxis.X = face.MxCosDir.YAxeVersor.X;
            this.yAxis.Y = face.MxCosDir.YAxeVersor.Y;
            this.yAxis.Z = face.MxCosDir.YAxeVersor.Z;
            this.zAxis.X = face.MxCosDir.ZAxeVersor.X;
            this.zAxis.Y = face.MxCosDir.ZAxeVersor.Y;
            this.zAxis.Z = face.MxCosDir.ZAxeVersor.Z;
            // IntValue6 equal to 1 reverses the Z axis, leaving X and Y as the face gave them.
            if (record.IntValue6 == 1)
            {
                this.zAxis.X *= -1.0;
                this.zAxis.Y *= -1.0;
                this.zAxis.Z *= -1.0;
            }
        }
        internal int GetNumber()
        {
            return this.number;
        }
        internal int GetKind()
        {
            return this.kind;
        }
        internal int GetCategory()
        {
            return this.category;
        }
        internal Point3D GetOrigin()
        {
            return this.origin;
        }
        internal Vector3D GetXAxis()
        {
            return this.xAxis;
        }
        internal Vector3D GetYAxis()
        {
            return this.yAxis;
        }
        internal Vector3D GetZAxis()
        {
            return this.zAxis;
        }
        internal double GetWidth()
        {
            return this.width;
        }
        internal double GetHeight()
        {
            return this.height;
        }
        internal double GetLengthToFirst()
        {
            return this.lengthToFirst;
        }
        internal double GetLengthToSecond()
        {
            return this.lengthToSecond;
        }
        internal double GetLengthToThird()
        {
            return this.lengthToThird;
        }
        internal int GetOrientation()
        {
            return this.orientation;
        }
        internal int GetLevel()
        {
            return this.level;
        }
        internal int GetSequence()
        {
            return this.sequence;
        }
        /// <summary>
        /// Formats value in decimal and passes the text to EncodeDigits, so a minus sign passes
        /// through unchanged.
        /// </summary>
        public static string EncodeInt(int value)
        {
            return PieceFrame.EncodeDigits(Convert.ToString(value));
        }
        /// <summary>
        /// Each character 1 to 6 is replaced by its token, and any other character, including 0, 7
        /// to 9 and a sign, is kept as it is. 17 becomes the token for 1 followed by 7, and an
        /// empty string returns empty.
        /// </summary>
        public static string EncodeDigits(string value)
        {
            // The result is grown by concatenation, one new string per input character.
            string text = string.Empty;
            for (int i = 0; i < value.Length; i++)
            {
                char digit = value[i];
                switch (digit)
                {
                case '1':
                    text += "-<Color_192,0,192>";
                    break;
                case '2':
                    text += "-<Color_192,192,0>";
                    break;
                case '3':
                    text += "-<Color_192,0,0>";
                    break;
                case '4':
                    text += "-<Color_192,0,81>";
                    break;
                case '5':
                    text += "-<Color_192,175,0>";
                    break;
                case '6':
                    text += "-<Color_192,160,96>";
                    break;
                default:
                    text = text + value[i].ToString();
                    break;
                }
            }
            return text;
        }
        /// <summary>
        /// Formats value in decimal and hands it to EncodeDigitsCopy.
        /// </summary>
        public static string EncodeIntCopy(int value)
        {
            return PieceFrame.EncodeDigitsCopy(Convert.ToString(value));
        }
        /// <summary>
        /// Gives the same output as EncodeDigits for every input, with the same table of six
        /// tokens.
        /// </summary>
        public static string EncodeDigitsCopy(string value)
        {
            string text = string.Empty;
            for (int i = 0; i < value.Length; i++)
            {
                char digit = value[i];
                switch (digit)
                {
                case '1':
                    text += "-<Color_192,0,192>";
                    break;
                case '2':
                    text += "-<Color_192,192,0>";
                    break;
                case '3':
                    text += "-<Color_192,0,0>";
                    break;
                case '4':
                    text += "-<Color_192,0,81>";
                    break;
                case '5':
                    text += "-<Color_192,175,0>";
                    break;
                case '6':
                    text += "-<Color_192,160,96>";
                    break;
                default:
                    text = text + value[i].ToString();
                    break;
                }
            }
            return text;
        }
    }
}
