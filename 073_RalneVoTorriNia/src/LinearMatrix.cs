using System;
using System.Text;
namespace RalneVo.TorriNia
{
    /// <summary>
    /// Represent a Linear Matrix (Rows x Columns)
    /// </summary>
    public class LinearMatrix
    {
        #region Members
        /// <summary>
        /// Matrix.
        /// </summary>
        public double[,] _M;
        #endregion Members
        #region Constructor
        /// <summary>
        /// Constructor : the matrix is created as a copy of the array in input
        /// </summary>
        public LinearMatrix(double [,] m)
        {
            // The array allocated here is replaced on the next line; the stored matrix always has
            // the shape of m.
            _M = new double[m.GetLength(0),m.GetLength(1)];
            // Clone gives this instance its own array. Later writes to the caller's array do not
            // reach this matrix, and writes here do not reach the caller's array.
            _M = (double [,])m.Clone();
        }
        public LinearMatrix(int nrow,int ncol)
        {
            // Elements start at 0.0. MatrixMultiplication accumulates with += and relies on this
            // zero start.
            _M = new double[nrow,ncol];
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="lm">TorriNia.Matrix to be copied.</param>
        public LinearMatrix(LinearMatrix lm)
        {
            // The elements are doubles, so cloning the array fully separates the two matrices.
            _M = (double[,])lm._M.Clone();
        }
        #endregion Constructors
        #region Operators Overloading
        /// <summary>
        /// Implements Matrix Addition
        /// </summary>
        /// <param name="m1">TorriNia.Matrix #1 to be added.</param>
        /// <param name="m2">TorriNia.Matrix #2 to be added.</param>
        /// <returns>TorriNia.Matrix resulting from addition.</returns>
        public static LinearMatrix operator +(LinearMatrix m1,LinearMatrix m2)
        {
            return MatrixAddition(m1,m2);
        }
        /// <summary>
        /// Overloads the multiplication operator.
        /// </summary>
        /// <param name="m1">TorriNia.Matrix #1 to be multiplied.</param>
        /// <param name="m2">TorriNia.Matrix #2 to be multiplied,</param>
        /// <returns>TorriNia.Matrix resulting from multiplication.</returns>
        public static LinearMatrix operator *(LinearMatrix m1,LinearMatrix m2)
        {
            return MatrixMultiplication(m1,m2);
        }
        /// <summary>
        /// Overloads the equivalence operator.
        /// </summary>
        /// <param name="m1">TorriNia.Matrix #1</param>
        /// <param name="m2">TorriNia.Matrix #2</param>
        /// <returns>True or False.</returns>
        public static bool operator ==(LinearMatrix m1,LinearMatrix m2)
        {
            // Both operands are dereferenced, so neither may be null: comparing with null throws
            // NullReferenceException.
            return EqualMatrix(m1,m2);
        }
        /// <summary>
        /// Overloads the non-equivalence operator.
        /// </summary>
        /// <param name="m1">TorriNia.Matrix #1</param>
        /// <param name="m2">TorriNia.Matrix #2</param>
        /// <returns>True or False.</returns>
        public static bool operator !=(LinearMatrix m1,LinearMatrix m2)
        {
            return !(m1==m2);
        }
        #endregion Operators Overloading
        #region Properties
        /// <summary>
        /// Read-only property that computes the matrix determinant.
        /// </summary>
        /// <returns>Determinant Value.</returns>
        public double Det
        {
            get
            {
                // Recomputed on every read. A non-square matrix throws ArgumentException.
                return LinearMatrix.Determinant(this);
            }
        }
        /// <summary>
        /// Read-only property that verify if the matrix is square.
        /// </summary>
        /// <returns>True or False.</returns>
        public bool Square
        {
            get
            {
                return (_M.GetLength(0)==_M.GetLength(1));
            }
        }
        #endregion Properies
        #region Methods
        /// <summary>
        /// Returns a matrix resulting from matrix multiplication.
        /// </summary>
        /// <param name="m">TorriNia.Matrix #2 to be multiplied.</param>
        /// <returns>TorriNia.Matrix resulting from multiplication</returns>
        public LinearMatrix MatrixMultiplication( LinearMatrix m )
        {
            return MatrixMultiplication(this,m);
        }
        /// <summary>
        /// Returns a matrix resulting from matrix addition.
        /// </summary>
        /// <param name="m">TorriNia.Matrix #2 to be added.</param>
        /// <returns>TorriNia.Matrix resulting from addition.</returns>
        public LinearMatrix MatrixAddition( LinearMatrix m )
        {
            return MatrixAddition(this,m);
        }
        /// <summary>
        /// Returns the determinant of the square matrix.
        /// </summary>
        /// <returns>Determinant Value.</returns>
        public double Determinant()
        {
            return Determinant(this);
        }
        /// <summary>
        /// Sets the matrix as a diagonal.
        /// </summary>
        /// <param name="side">Side of the matrix</param>
        public void Diagonal( int side )
        {
            // Only the diagonal is written and off-diagonal entries keep their values, so the
            // result is an identity only on a freshly created matrix. side must not exceed either
            // dimension, or IndexOutOfRangeException is thrown.
            for ( int i = 0;i < side; ++i )
                _M[i,i] = 1.0;
        }
        /// <summary>
        /// Create a scalar for the matrix.
        /// </summary>
        /// <param name="scalar">Scalar.</param>
        public void ScalarMatrixMultiplication( double scalar )
        {
            // Replaces the array reference rather than writing into it, so an array obtained
            // earlier through _M keeps the old values.
            _M = ScalarMatrixMultiplication(this,scalar)._M;
        }
        /// <summary>
        /// Returns a clone instance of this object.
        /// </summary>
        /// <returns>A clone instance of this object.</returns>
        public LinearMatrix Clone()
        {
            // The constructor clones _M, so the copy shares no storage with this matrix.
            return new LinearMatrix(this._M);
        }
        /// <summary>
        /// Returns the inverse matrix. If this matrix is not square or  if has zero determinant, throws an exception.
        /// </summary>
        /// <returns>Inverse matrix.</returns>
        public LinearMatrix GetInverseMatrix()
        {
            return LinearMatrix.GetInverseMatrix(this);
        }
        /// <summary>
        /// Invert the current matrix.
        /// </summary>
        public void InvertMatrix()
        {
            // Inverts a copy and only then replaces _M. If the matrix is singular or not square,
            // the exception leaves this matrix unchanged.
            LinearMatrix lm = new LinearMatrix(this);
            LinearMatrix.InvertMatrix(ref lm);
            this._M = (double[,])lm._M.Clone();
        }
        /// <summary>
        /// Returns the algebrical complement for the element of i-th row and j-column.
        /// </summary>
        /// <param name="row">Row.</param>
        /// <param name="col">Column.</param>
        /// <returns></returns>
        public double AlgebricComplement(int row,int col)
        {
            return LinearMatrix.AlgebricComplement(this,row,col);
        }
        /// <summary>
        /// Verify the equality between this matrix and the matrix in input.
        /// </summary>
        /// <param name="m">Matrix to compare.</param>
        /// <returns>True or False.</returns>
        public bool EqualMatrix(LinearMatrix m)
        {
            return EqualMatrix(this,m);
        }
        #endregion Methods
        #region Static Method
        /// <summary>
        /// Returns the matrix resulting from the multiplication of the two matrices in input. They must fulfill conformity, otherwise throws an exception.
        /// </summary>
        /// <param name="m1">Matrix #1.</param>
        /// <param name="m2">Matrix #2.</param>
        /// <returns>Resulting matrix.</returns>
        public static LinearMatrix MatrixMultiplication(LinearMatrix m1,LinearMatrix m2)
        {
            // The result is (rows of m1) x (columns of m2); for example, 1x3 times 3x3 gives 1x3.
            // The inner sizes must match, or ArgumentOutOfRangeException is thrown.
            if ( MultiplicationPossible(m1,m2) )
            {
                LinearMatrix Mat = new LinearMatrix(m1._M.GetLength(0),m2._M.GetLength(1));
                for (int i=0; i < Mat._M.GetLength(0);i++ )
                    for (int j=0;j < Mat._M.GetLength(1);j++)
                        for (int k = 0;k < m1._M.GetLength(1);k++)
                        {
                            // Accumulates into an element that starts at 0.0 from the constructor.
                            Mat._M[i,j]+=m1._M[i,k]*m2._M[k,j];
                        }
                return Mat;
            }
            else
            {
                throw new System.ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// Returns the matrix resulting from the addition of the two matrices in input. They must fulfill conformity, otherwise throws an exception.
        /// </summary>
        /// <param name="m1">Matrix #1.</param>
        /// <param name="m2">Matrix #2.</param>
        /// <returns>Resulting matrix.</returns>
        public static LinearMatrix MatrixAddition(LinearMatrix m1,LinearMatrix m2)
        {
            // Both dimensions must match exactly, otherwise ArgumentOutOfRangeException is thrown.
            if ( AdditionPossible(m1,m2) )
            {
                LinearMatrix Mat = new LinearMatrix(m1._M.GetLength(0),m1._M.GetLength(1));
                for (int i=0; i < Mat._M.GetLength(0);i++ )
                    for (int j=0;j < Mat._M.GetLength(1);j++)
                    {
                        Mat._M[i,j]=m1._M[i,j]+m2._M[i,j];
                    }
                return Mat;
            }
            else
            {
                throw new System.ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// Returns the determinant of the matrix. The matrix must be square.
        /// </summary>
        /// <param name="m">Square matrix.</param>
        /// <returns>Determinant Value.</returns>
        public static double Determinant(LinearMatrix m)
        {
            if ( m.Square )
            {
                return InternalDeterminant(m);
            }
            else
            {
                throw new System.ArgumentException("Matrix must be Square!");
            }
        }
        /// <summary>
        /// Returns the matrix resulting from the multiplication of a matrix by a constant.
        /// </summary>
        /// <param name="m">Matrix in input.</param>
        /// <param name="scalar">Scalar.</param>
        /// <returns></returns>
        public static LinearMatrix ScalarMatrixMultiplication(LinearMatrix m,double scalar)
        {
            // Copied first so the result has the same shape; every element is then overwritten.
            LinearMatrix Mat = new LinearMatrix(m);
            for ( int i = 0;i < m._M.GetLength(0); i++ )
                for ( int j = 0;j < m._M.GetLength(1); j++)
                    Mat._M[i,j] = scalar * m._M[i,j];
            return Mat;
        }
        /// <summary>
        /// Returns the inverse matrix. If the matrix is not square or  if has zero determinant, throws an exception.
        /// </summary>
        /// <param name="m">Matrix</param>
        /// <returns>Inverse matrix</returns>
        public static LinearMatrix GetInverseMatrix(LinearMatrix m)
        {
            //Input check
            double DetM = m.Det;
            // Exact test against 0.0, so a nearly singular matrix is still inverted. A non-square
            // matrix has already thrown ArgumentException when Det was read above.
            if ( DetM!=0.0 )
            {
                LinearMatrix InverseMatrix = new LinearMatrix(m._M.GetLength(0),m._M.GetLength(1));
                for ( int i = 0; i< InverseMatrix._M.GetLength(0);i++ )
                    for ( int j = 0; j < InverseMatrix._M.GetLength(1);j++ )
                        InverseMatrix._M[j,i] = AlgebricComplement(m,i,j)/DetM;
                return InverseMatrix;
            }
            else
            {
                throw new System.ArgumentException("Null determinant : Not Invertible Matrix!");
            }
        }
        /// <summary>
        /// Invert the matrix. If the matrix is not square or  if has zero determinant, throws an exception.
        /// </summary>
        /// <param name="m">Matrix</param>
        public static void InvertMatrix(ref LinearMatrix m)
        {
            //Input check
            double DetM = m.Det;
            if ( DetM!=0.0 )
            {
                LinearMatrix InverseMatrix = new LinearMatrix(m._M.GetLength(0),m._M.GetLength(1));
                for ( int i = 0; i< InverseMatrix._M.GetLength(0);i++ )
                    for ( int j = 0; j < InverseMatrix._M.GetLength(1);j++ )
                        InverseMatrix._M[j,i] = AlgebricComplement(m,i,j)/DetM;
                // Rebinds the caller's variable to a new object. Other references to the original
                // matrix still see the old values.
                m = new LinearMatrix(InverseMatrix);
            }
            else
            {
                throw new System.ArgumentException("Null determinant : Not Invertible Matrix!");
            }
        }
        /// <summary>
        /// Returns the algebrical complement for the element of i-th row and j-column of the matrix m.
        /// </summary>
        /// <param name="m">Matrix.</param>
        /// <param name="row">Row.</param>
        /// <param name="col">Column.</param>
        /// <returns></returns>
        public static double AlgebricComplement(LinearMatrix m,int row,int col)
        {
            //Iniziazione:
            int rowbuff=0;
            int colbuff=0;
            // Minor of order n-1, built by skipping row 'row' and column 'col'.
            LinearMatrix DeletedElementMatrix = new LinearMatrix(m._M.GetLength(0)-1,m._M.GetLength(1)-1);
            //Matrice ridotta da ordine 'n' ad 'n-1' cancellando la riga 'Row' e la colonna 'Col'
            for(int i = 0;i < m._M.GetLength(0); i++)
            {
                for(int j = 0;j < m._M.GetLength(1); j++)
                {
                    if ( (i!=row) && (j!=col) )
                    {
                        if ( i < row )
                        {
                            rowbuff=i;
                        }
                        else if ( i > row )
                        {
                            // Rows after the deleted one shift up by one; with row=1, source row 2
                            // lands in row 1 of the minor. Columns shift the same way.
                            rowbuff=i-1;
                        }
                        if ( j < col )
                        {
                            colbuff=j;
                        }
                        else if ( j > col )
                        {
                            colbuff=j-1;
                        }
                        DeletedElementMatrix._M[rowbuff,colbuff]=m._M[i,j];
                    }
                }
            }
            // (-1)^(row+col+2) equals (-1)^(row+col): +1 at [0,0], -1 at [0,1], +1 at [1,1].
            return Math.Pow((-1),(row+col+2))*DeletedElementMatrix.Det;
        }
        /// <summary>
        /// Verify the matrix equality.
        /// </summary>
        /// <param name="m1">Matrix #1</param>
        /// <param name="m2">Matrix #2.</param>
        /// <returns>True or False.</returns>
        public static bool EqualMatrix(LinearMatrix m1,LinearMatrix m2)
        {
            // Matrices of different shapes are never equal.
            bool result = (m1._M.GetLength(0) == m2._M.GetLength(0)) && (m1._M.GetLength(1) == m2._M.GetLength(1));
            if (result==true)
            {
                for ( int i = 0;i < m1._M.GetLength(0);++i)
                {
                    for ( int j = 0;j < m1._M.GetLength(1);++j)
                    {
                        // Elements count as equal when they differ by at most 0.0001. The
                        // tolerance is absolute, whatever the magnitude of the values.
                        if (System.Math.Abs(m1._M[i,j] - m2._M[i,j]) > 0.0001)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion Static Method
        #region Internal Methods
        /// <summary>
        /// Return a value indicating if matrix multiplication is possible.
        /// </summary>
        /// <param name="m1">Matrix #1</param>
        /// <param name="m2">Matrix #2</param>
        /// <returns>True or False</returns>
        private static bool MultiplicationPossible(LinearMatrix m1,LinearMatrix m2)
        {
            return (m1._M.GetLength(1)==m2._M.GetLength(0));
        }
        /// <summary>
        /// Return a value indicating if matrix addition is possible.
        /// </summary>
        /// <param name="m1">Matrix #1</param>
        /// <param name="m2">Matrix #2</param>
        /// <returns>True or False</returns>
        private static bool AdditionPossible(LinearMatrix m1,LinearMatrix m2)
        {
            return (m1._M.GetLength(0)==m2._M.GetLength(0)) && (m1._M.GetLength(1)==m2._M.GetLength(1));
        }
        /// <summary>
        /// Returns the determinant of the msquare atrix.
        /// </summary>
        /// <param name="m">Square matrix.</param>
        /// <returns>Determinant Value.</returns>
        private static double InternalDeterminant(LinearMatrix m)
        {
            // Orders 1 to 3 use closed forms; the 3x3 one is the rule of Sarrus. Larger matrices
            // recurse.
            if( m._M.GetLength(0) == 0 )
                return 1.0;
            else if( m._M.GetLength(0) == 1 )
                return m._M[0,0];
            else if ( m._M.GetLength(0) == 2 )
                return (m._M[0,0]*m._M[1,1]-m._M[0,1]*m._M[1,0]);
            else if ( m._M.GetLength(0) == 3 )
                return ( m._M[0,0]*m._M[1,1]*m._M[2,2] + m._M[0,1]*m._M[1,2]*m._M[2,0] + m._M[0,2]*m._M[1,0]*m._M[2,1] ) - ( m._M[2,0]*m._M[1,1]*m._M[0,2] + m._M[2,1]*m._M[1,2]*m._M[0,0] + m._M[2,2]*m._M[1,0]*m._M[0,1] );
            else
            {
                //Ridotta dove si cancellano la riga [0] e la colonna [i]
                double Det = 0;
                // One buffer is reused for every column i. Each pass overwrites all (n-1)x(n-1)
                // cells before the recursive call reads it.
                LinearMatrix DeletedElementMatrix = new LinearMatrix(m._M.GetLength(0)-1,m._M.GetLength(1)-1);
                //Ciclo esterno per scorrere le colonne della matrice originale
                for ( int i = 0;i < m._M.GetLength(0); i++ )
                {
                    for ( int j = 1;j < m._M.GetLength(0); j++ ) //Scorrere righe
                    {
                        for ( int k = 0;k < m._M.GetLength(1);k++)
                        {
                            if ( k < i )
                            {
                                DeletedElementMatrix._M[j-1,k]=m._M[j,k];
                            }
                            else if ( k > i )
                            {
                                DeletedElementMatrix._M[j-1,k-1]=m._M[j,k];
                            }
                        }
                    }
                    // Laplace expansion along row 0, where (-1)^(i+2) alternates +,-,+ across
                    // columns. Cost grows factorially: a 5x5 matrix needs five 4x4 determinants,
                    // each needing four 3x3 ones.
                    Det = Det + (m._M[0,i]*Math.Pow((-1),(double)(1+i+1))*InternalDeterminant(DeletedElementMatrix));
                }
                return Det;
            }
        }
        #endregion Intenral Methods 
        #region Override Methods
        /// <summary>
        /// Prints the matrix in input
        /// </summary>
        /// <returns>String representing data</returns>
        public override string ToString ()
        {
            // Prints a n x m matrix
            StringBuilder objStrBuilder= new StringBuilder();
            for ( int i = 0;i < _M.GetLength(0); i++ )
            {
                for ( int j = 0;j < _M.GetLength(1); j++)
                    objStrBuilder.Append(_M[i,j].ToString()+"\t");
                objStrBuilder.Append("\n");
            }

            return objStrBuilder.ToString();
        }
        /// <summary>
        /// Determines whether the object in input is equal to this instance.
        /// </summary>
        /// <returns>True or False.</returns>
        public override bool Equals(object obj)
        {
            // Keeps reference equality. The tolerance comparison lives only in == and EqualMatrix,
            // so two distinct matrices can be == while Equals is false.
            return base.Equals (obj);
        }
        /// <summary>
        /// Returns a value that uniquely identifies this object instance.
        /// </summary>
        /// <returns>Hash code for the current instance</returns>
        public override int GetHashCode()
        {
            // Matches the reference-based Equals.
            return base.GetHashCode();
        }
        #endregion Override Methods
    }
}
