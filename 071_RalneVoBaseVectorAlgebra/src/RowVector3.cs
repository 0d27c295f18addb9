using System;
using RalneVo.Base;

namespace RalneVo.Base.VectorAlgebra
{
    ///<summary>Row vector 3 dimensions.</summary>
    public sealed class RowVector3
    {
        ///<summary>Returns this [<paramref name="columnIndex"/>] </summary>
        public double this[ushort columnIndex]
        {
            // Same bounds rule as ColumnVector3: index 0 to dim-1, anything else throws.
            get
            {
                if (columnIndex >= UsefulValues.dim) throw new IndexOutOfRangeException();
                else return this.vectorComponentsArray[columnIndex];
            }
            set
            {
                if (columnIndex >= UsefulValues.dim) throw new IndexOutOfRangeException();
                else this.vectorComponentsArray[columnIndex] = value;
            }
        }

        ///<summary>Array che contiene componenti del vettore riga.</summary>
        private double[] vectorComponentsArray;

        ///<summary>Creates a row vector with the specified components indeed putted in a matrix 1x3 from |c1| to |c3| => |c1 c2 c3|
        ///</summary>
        ///<exception cref="IndexOutOfRangeException">Thrown when requested index is out of range</exception>
        ///<param name="components">Components of vector</param>
        public RowVector3(params double[] components)
        {
            // Each instance gets its own array, so vectors built from the same components array do
            // not share storage.
            this.vectorComponentsArray = new double[UsefulValues.dim];
            // Reads only the first dim components; a shorter array throws IndexOutOfRangeException
            // and extra values are ignored.
            for (ushort i = 0; i < UsefulValues.dim; i++) this.vectorComponentsArray[i] = components[i];
        }

        ///<summary>Creates a zero row vector.</summary>
        public RowVector3() : this(components: new double[UsefulValues.dim]) { }

        ///<summary>Creates a row vector with the specified Triple</summary>
        public RowVector3(Triple triple) : this(components: new double[] { triple.X, triple.Y, triple.Z }) { }
        
        ///<summary>Copy constructor.</summary>
        public RowVector3(RowVector3 other) : this(components: new double[] { other.vectorComponentsArray[0],
                                                                                            other.vectorComponentsArray[1],
                                                                                            other.vectorComponentsArray[2] }) { }

        ///<summary>Get the transpose of the parameter rowVector.</summary>
        public static ColumnVector3 GetTransposedOf(RowVector3 rowVector)
        {
            // Builds a new column with the same components, so the two vectors are independent.
            var result = new ColumnVector3();
            for (ushort i = 0; i < UsefulValues.dim; i++) result[i] = rowVector[i];
            return result;
        }

        ///<summary>Sum of two row vectors.</summary>
        public static RowVector3 operator +(RowVector3 lhs, RowVector3 rhs)
            => new RowVector3(components: new double[] { lhs[0] + rhs[0], lhs[1] + rhs[1], lhs[2] + rhs[2] });

        ///<summary>Row Vectors subtraction.</summary>
        public static RowVector3 operator -(RowVector3 lhs, RowVector3 rhs)
            => new RowVector3(new double[] { lhs[0] - rhs[0], lhs[1] - rhs[1], lhs[2] - rhs[2] });

        ///<summary>Multiplication of a number for a row vector.</summary>
        public static RowVector3 operator *(double multiplier, RowVector3 toBeMultiplied)
        {
            // The result is a fresh zero vector filled element by element; the operand is not
            // modified.
            var result = new RowVector3();
            for (ushort i = 0; i < UsefulValues.dim; i++)
                result.vectorComponentsArray[i] = multiplier * toBeMultiplied.vectorComponentsArray[i];
            return result;
        }

        ///<summary>Multiplication of  a row vector for a number</summary>
        public static RowVector3 operator *(RowVector3 toBeMultiplied, double multiplier)
            => multiplier * toBeMultiplied;

        ///<summary>Equals operator.</summary>
        public static bool operator ==(RowVector3 lhs, RowVector3 rhs)
        {
            // Reference match, including both null, counts as equal before any tolerance
            // comparison.
            if (ReferenceEquals(lhs, rhs)) return true;
            // Exactly one null side means not equal; this guard keeps the indexers below from
            // being called on null.
            if (lhs is null && !(rhs is null) || !(lhs is null) && rhs is null) return false;

            //se vale l'OR non vengono valutate le espressioni rimanenti!
            return DoubleAccuracy.AreEqual(lhs[0], rhs[0])
                && DoubleAccuracy.AreEqual(lhs[1], rhs[1])
                && DoubleAccuracy.AreEqual(lhs[2], rhs[2]);
        }

        ///<summary>Not Equals operator.</summary>
        public static bool operator !=(RowVector3 lhs, RowVector3 rhs)
            => !(lhs == rhs);

        ///<summary>Equals method.</summary>
        public override bool Equals(object obj)
        {
            // Null or any other type, including ColumnVector3, gives false.
            if (!(obj is RowVector3)) return false;
            else return this == (RowVector3)obj;
        }

        ///<summary>Hash code method.</summary>
        // Entries are compared within a tolerance, so a constant hash keeps equal vectors consistent with Equals.
        public override int GetHashCode() => 0;

        ///<summary>String representation of the row vector.</summary>
        public override string ToString()
        {
            // Components sit on one line separated by single spaces, for example "[1 2 3]".
            string result = "[";
            for (ushort i = 0; i < UsefulValues.dim; i++)
                result += DoubleAccuracy.ToString(vectorComponentsArray[i]) + (i < UsefulValues.dim - 1 ? " " : "");
            result += "]";
            return result;
        }

        ///<summary>Standard Row zero vector.</summary>
        public static readonly RowVector3 Zero = new RowVector3();
        ///<summary>Standard unit row vector along axis 1.</summary>
        public static readonly RowVector3 One0 = new RowVector3(Triple.One1);
        ///<summary>Standard unit row vector along axis 2.</summary>
        public static readonly RowVector3 One1 = new RowVector3(Triple.One2);
        ///<summary>Standard unit row vector along axis 3.</summary>
        public static readonly RowVector3 One2 = new RowVector3(Triple.One3);

    }//chiusura classe RowVector3

}
