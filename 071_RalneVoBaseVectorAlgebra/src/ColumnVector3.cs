using System;
using RalneVo.Base;

namespace RalneVo.Base.VectorAlgebra
{
    ///<summary>Column vector 3 dimensions.</summary>
    public sealed class ColumnVector3
    {
        ///<summary>Returns this [<paramref name="rowIndex"/>] </summary>
        public double this[ushort rowIndex]
        {
            // Valid indices are 0 to dim-1; ushort rules out negatives, so only the upper bound
            // needs checking.
            get
            {
                // Checked before the array access so that a bad index always fails with this
                // exception, whatever the array length.
                if (rowIndex >= UsefulValues.dim) throw new IndexOutOfRangeException();
                else return this.vectorComponentsArray[rowIndex];
            }
            set
            {
                if (rowIndex >= UsefulValues.dim) throw new IndexOutOfRangeException();
                else this.vectorComponentsArray[rowIndex] = value;
            }
        }

        ///<summary>Array che contiene componenti del vettore colonna.</summary>
        private double[] vectorComponentsArray = new double[UsefulValues.dim];

        ///<summary>Creates a column vector with the specified components indeed putted in a matrix 3x1 from |c1| to |c3| => |c1| 
        ///                                                                                                                 |c2|
        ///                                                                                                                 |c3|
        ///</summary>
        ///<exception cref="IndexOutOfRangeException">Thrown when requested index is out of range</exception>
        ///<param name="components">Components of vector</param>
        public ColumnVector3(params double[] components)
        {
            // Only the first dim entries are read. Extra components are ignored, and fewer than
            // dim throw IndexOutOfRangeException from the array access, as the exception tag says.
            for (ushort i = 0; i < UsefulValues.dim; i++) this.vectorComponentsArray[i] = components[i];
        }

        ///<summary>Creates a zero column vector.</summary>
        public ColumnVector3() : this(components: new double[UsefulValues.dim]) { }

        ///<summary>Creates a column vector with the specified Triple</summary>
        public ColumnVector3(Triple triple) : this(components: new double[] { triple.X, triple.Y, triple.Z }) { }

        ///<summary>Copy constructor.</summary>
        public ColumnVector3(ColumnVector3 other) : this(components: new double[] { other.vectorComponentsArray[0],
                                                                                            other.vectorComponentsArray[1],
                                                                                            other.vectorComponentsArray[2] }) { }

        ///<summary>Get the transpose of the parameter columnVector.</summary>
        public static RowVector3 GetTransposedOf(ColumnVector3 columnVector)
        {
            // A new RowVector3 is built, so changing the result never changes the source column
            // vector.
            var result = new RowVector3();
            for (ushort i = 0; i < UsefulValues.dim; i++) result[i] = columnVector[i];
            return result;
        }

        ///<summary>Sum of two column vectors.</summary>
        public static ColumnVector3 operator +(ColumnVector3 lhs, ColumnVector3 rhs)
            => new ColumnVector3(components: new double[] { lhs[0] + rhs[0], lhs[1] + rhs[1], lhs[2] + rhs[2] });

        ///<summary>Column Vectors subtraction.</summary>
        public static ColumnVector3 operator -(ColumnVector3 lhs, ColumnVector3 rhs)
            => new ColumnVector3(components: new double[] { lhs[0] - rhs[0], lhs[1] - rhs[1], lhs[2] - rhs[2] });

        ///<summary>Multiplication of a number for a column vector.</summary>
        public static ColumnVector3 operator *(double multiplier, ColumnVector3 toBeMultiplied)
        {
            // Writes go straight to the new result's private array; the argument is only read, so
            // the operand is left unchanged.
            var result = new ColumnVector3();
            for (ushort i = 0; i < UsefulValues.dim; i++)
                result.vectorComponentsArray[i] = multiplier * toBeMultiplied.vectorComponentsArray[i];
            return result;
        }

        ///<summary>Multiplication of  a column vector for a number</summary>
        public static ColumnVector3 operator *(ColumnVector3 toBeMultiplied, double multiplier)
            => multiplier * toBeMultiplied;

        ///<summary>Row x Column = Scalar.</summary>
        public static double operator *(RowVector3 lhsRowVector, ColumnVector3 rhsColumnVector)
        {
            // Dot product, the sum of row[i]*column[i]; for example [1 2 3]*|4 5 6| = 4+10+18 =
            // 32.
            double result = 0.0;
            for (ushort i = 0; i < UsefulValues.dim; i++)
                result += lhsRowVector[i] * rhsColumnVector[i];
            return result;
        }

        ///<summary>Column x Row = Matrix.</summary>
        public static Matrix3 operator *(ColumnVector3 lhsColumnVector, RowVector3 rhsRowVector)
        {
            // Outer product: entry (i,j) is column[i]*row[j]; for example column (1,2,3) times row
            // (1,0,0) gives a matrix whose only non-zero column is the first, (1,2,3).
            var result = new Matrix3();
            for(ushort i = 0; i < UsefulValues.dim; i++)
                for (ushort j = 0; j < UsefulValues.dim; j++)
                    result[i, j] = lhsColumnVector[i] * rhsRowVector[j];
            return result;
        }

        ///<summary>Equals operator.</summary>
        public static bool operator ==(ColumnVector3 lhs, ColumnVector3 rhs)
        {
            // Also covers the case where both sides are null, so the check below only has to
            // handle exactly one null.
            if (ReferenceEquals(lhs, rhs)) return true;
            // By this point at least one side is non-null; if the other is null the vectors
            // differ, and the component reads below never run on null.
            if (lhs is null && !(rhs is null) || !(lhs is null) && rhs is null) return false;

            //se vale l'OR non vengono valutate le espressioni rimanenti!
            return DoubleAccuracy.AreEqual(lhs[0], rhs[0])
                && DoubleAccuracy.AreEqual(lhs[1], rhs[1])
                && DoubleAccuracy.AreEqual(lhs[2], rhs[2]);
        }

        ///<summary>Not Equals operator.</summary>
        public static bool operator !=(ColumnVector3 lhs, ColumnVector3 rhs)
            => !(lhs == rhs);

        ///<summary>Equals method.</summary>
        public override bool Equals(object obj)
        {
            // Also returns false for null, because "is" fails on null; a RowVector3 with the same
            // numbers is never equal either.
            if (!(obj is ColumnVector3)) return false;
            else return this == (ColumnVector3)obj;
        }

        ///<summary>Hash code method.</summary>
        // Entries are compared within a tolerance, so a constant hash keeps equal vectors consistent with Equals.
        public override int GetHashCode() => 0;

        ///<summary>String representation of the column vector.</summary>
        public override string ToString()
        {
            // Components are separated by a space and a line break so they print stacked, like a
            // column; there is no separator after the last one.
            string result = "[";
            for (ushort i = 0; i < UsefulValues.dim; i++)
                result += DoubleAccuracy.ToString(vectorComponentsArray[i]) + (i < UsefulValues.dim - 1 ? " \n" : "");
            result += "]";
            return result;
        }

        ///<summary>Standard Column zero vector.</summary>
        public static readonly ColumnVector3 Zero = new ColumnVector3( );
        ///<summary>Standard unit column vector along axis 1.</summary>
        public static readonly ColumnVector3 One0 = new ColumnVector3(Triple.One1);
        ///<summary>Standard unit column vector along axis 2.</summary>
        public static readonly ColumnVector3 One1 = new ColumnVector3(Triple.One2);
        ///<summary>Standard unit column vector along axis 3.</summary>
        public static readonly ColumnVector3 One2 = new ColumnVector3(Triple.One3);

    }//chiusura classe ColumnVector3
    
}
