using System;

namespace RalneVo.Base.VectorAlgebra
{
    ///<summary>Full Matrix 3x3</summary>
    public sealed class Matrix3
    {
        ///<summary>Array bidimensionale per rappresentazione matrice</summary>
        private double[,] m;

        //Statics
        ///<summary>Fittizia - Restituisce la matrice che rappresenta una rotazione attorno all'asse 1 di angleDegrees</summary>
        public static Matrix3 RotationAround1Matrix(double angleDegrees)
        {
            //conversione gradi => rad
            double angleRadians = angleDegrees * Math.PI / 180.0;
            //colonne di base
            var mat3dForR1 = new Matrix3(new ColumnVector3(ColumnVector3.One0),
                                         new ColumnVector3(ColumnVector3.Zero),
                                         new ColumnVector3(ColumnVector3.Zero));

            // Rotation about axis 1 by the right-hand rule; row/column 0 stays (1,0,0). For 90
            // degrees cos is about 0 and sin is 1, so (0,1,0) maps to about (0,0,1).
            mat3dForR1[1, 1] = Math.Cos(angleRadians);
            mat3dForR1[1, 2] = -Math.Sin(angleRadians);
            mat3dForR1[2, 1] = Math.Sin(angleRadians);
            mat3dForR1[2, 2] = Math.Cos(angleRadians);

            return mat3dForR1;
        }

        ///<summary>Fittizia - Restituisce la matrice che rappresenta una rotazione attorno all'asse 2 di angleDegrees</summary>
        public static Matrix3 RotationAround2Matrix(double angleDegrees)
        {
            //conversione gradi => rad
            double angleRadians = angleDegrees * Math.PI / 180.0;
            //colonne di base
            var mat3dForR2 = new Matrix3(new ColumnVector3(ColumnVector3.Zero),
                                         new ColumnVector3(ColumnVector3.One1),
                                         new ColumnVector3(ColumnVector3.Zero));

            // For axis 2 the sine signs are mirrored relative to axes 1 and 3 ([0,2] = +sin, [2,0]
            // = -sin), which keeps the rotation right-handed; row/column 1 stays (0,1,0).
            mat3dForR2[0, 0] = Math.Cos(angleRadians);
            mat3dForR2[0, 2] = Math.Sin(angleRadians);
            mat3dForR2[2, 0] = -Math.Sin(angleRadians);
            mat3dForR2[2, 2] = Math.Cos(angleRadians);

            return mat3dForR2;
        }

        ///<summary>Fittizia - Restituisce la matrice che rappresenta una rotazione attorno all'asse 3 di angleDegrees</summary>
        public static Matrix3 RotationAround3Matrix(double angleDegrees)
        {
            //conversione gradi => rad
            double angleRadians = angleDegrees * Math.PI / 180.0;
            //colonne di base
            var mat3dForR3 = new Matrix3(new ColumnVector3(ColumnVector3.Zero),
                                         new ColumnVector3(ColumnVector3.Zero),
                                         new ColumnVector3(ColumnVector3.One2));

            // For 90 degrees about axis 3, (1,0,0) maps to about (0,1,0); cos(pi/2) is not exactly
            // zero in double arithmetic, so the results are approximate.
            mat3dForR3[0, 0] = Math.Cos(angleRadians);
            mat3dForR3[0, 1] = -Math.Sin(angleRadians);
            mat3dForR3[1, 0] = Math.Sin(angleRadians);
            mat3dForR3[1, 1] = Math.Cos(angleRadians);

            return mat3dForR3;
        }

		/// <summary>
		/// Matrix indexer.
		/// </summary>
		/// <exception cref="IndexOutOfRangeException">Thrown when requested index is out of range</exception>
		/// <param name="rowIndex"></param>
		/// <param name="colIndex"></param>
		/// <returns>The value stored in that position.</returns>
		public double this[ushort rowIndex, ushort colIndex]
        {
            get
            {
                // Both indices are checked, so an out-of-range column cannot slip through even
                // when the row is valid.
                if (rowIndex >= UsefulValues.dim || colIndex >= UsefulValues.dim) throw new IndexOutOfRangeException();
                else return this.m[rowIndex, colIndex];
            }
            set
            {
                if (rowIndex >= UsefulValues.dim || colIndex >= UsefulValues.dim) throw new IndexOutOfRangeException();
                else this.m[rowIndex, colIndex] = value;
            }

        }//fine matrix indexer

        //Metodi e Proprietà
        ///<summary>Verifica se matrice quadrata</summary>
        public bool Square { get => this.m.GetLength(0) == this.m.GetLength(1); }

        ///<summary>Matrix 3 x 3 constructor initializing columns.</summary>
        ///<exception cref="ArgumentException">Thrown when matrix necessary constraints not satisfied</exception>
        ///<param name="columns">Columns of the matrix to create</param>
        public Matrix3(params ColumnVector3[] columns)
        {
            // Exactly dim columns are required; a missing or extra column raises ArgumentException
            // instead of producing a partial matrix.
            if (columns.Length != UsefulValues.dim) throw new ArgumentException("La matrice ha " + UsefulValues.dim + "colonne");
            else
            {
                // Column j supplies m[.,j]: entry (i,j) is the i-th component of column j.
                this.m = new double[UsefulValues.dim,UsefulValues.dim];
                for (ushort i = 0; i < UsefulValues.dim; i++)
                    for (ushort j = 0; j < UsefulValues.dim; j++) 
                        this.m[i, j] = columns[j][i];
            }
        }//fine M3 x 3 constructor uppon columns

        ///<summary>Matrix 3 x 3 constructor uppon rows.</summary>
        ///<exception cref="ArgumentException">Thrown when matrix necessary constraints not satisfied</exception>
        ///<param name="rows">Rows array</param>
        public Matrix3(params RowVector3[] rows)
        {
            // Exactly dim rows are required, or ArgumentException is thrown.
            if (rows.Length != UsefulValues.dim) throw new ArgumentException("La matrice ha " + UsefulValues.dim + "righe");
            else
            {
                // Row i supplies m[i,.], the opposite layout to the column constructor.
                this.m = new double[UsefulValues.dim, UsefulValues.dim];
                for (ushort i = 0; i < UsefulValues.dim; i++)
                    for (ushort j = 0; j < UsefulValues.dim; j++)
                        this.m[i, j] = rows[i][j];
            }
        }//fine M 3 x 3 constructor upon rows

        ///<summary>Crea una matrice come composizione di vettori colonna di elementi 0</summary>
        public Matrix3() : this(new ColumnVector3(ColumnVector3.Zero),
                                new ColumnVector3(ColumnVector3.Zero),
                                new ColumnVector3(ColumnVector3.Zero))
        { }//end default constructor


        //Metodi
        /// <summary>Trasformazione della matrice m NxN in -> m' = (m : m[row, col] => m'[col, row])</summary>
        public Matrix3 Transpose()
        {
            //modifica matrice portando i valori alla sua trasposta!
            for(ushort i = 1; i < UsefulValues.dim; i++)
                for (ushort j = 0; j < i ; j++)
                {
                    //permutazione di coppie
                    double aux = this.m[i, j];
                    // Swaps only the pairs below the diagonal (j < i), so each pair is swapped
                    // exactly once; visiting both halves would swap them back.
                    this.m[i, j] = this.m[j, i];
                    this.m[j, i] = aux;
                }

            // The transpose is done in place and returns this same instance; use GetTransposedOf
            // when the original must be kept.
            return this;
        }

        /// <summary>Trasformazione della matrice m NxN in -> m' = (m : m[row, col] => m'[col, row])</summary>
        public static Matrix3 GetTransposedOf(Matrix3 matrix)
        {
            // Reads from matrix and writes to a new instance, so the input is left unchanged.
            var result = new Matrix3();
            for (ushort i = 0; i < UsefulValues.dim; i++) 
                for (ushort j = 0; j < UsefulValues.dim; j++) 
                    result.m[i, j] = matrix.m[j, i];
            return result;
        }

		/// <summary>Calcolato con il metodo della regola di sarrus.</summary>
		/// <returns>Il determinante della matrice</returns>
		public double Determinant
        { get => this.m[0, 0] * this.m[1, 1] * this.m[2, 2] +
                 this.m[0, 1] * this.m[1, 2] * this.m[2, 0] +
                 this.m[0, 2] * this.m[1, 0] * this.m[2, 1] -
                 this.m[2, 0] * this.m[1, 1] * this.m[0, 2] -
                 this.m[2, 1] * this.m[1, 2] * this.m[0, 0] -
                 this.m[2, 2] * this.m[1, 0] * this.m[0, 1];
        }

		/// <summary>
		/// Static matrix inverter.
		/// </summary>
		/// <exception cref="ArgumentException">Thrown when null determinant is present</exception>
		/// <param name="mat"></param>
		/// <returns>Returns the inverted matrix</returns>
		public static Matrix3 InvertMatrix(Matrix3 mat)
        {
            // Sarrus rule, valid only for 3x3. For example, the identity gives 1, and diag(2,3,4)
            // gives 24.
            double determ = mat.Determinant;
            // Exact comparison with zero: only a determinant of exactly 0.0 is rejected, and
            // nearly singular matrices still get inverted.
            if (determ == 0.0) throw new ArgumentException("Null determinant : Not Invertible Matrix!");
            else
            {
                //matrice di appoggio
                //non la copio perchè la inizializzo come voglio io!
                var result = new Matrix3(new ColumnVector3(),
                                         new ColumnVector3(),
                                         new ColumnVector3());
                // The cofactor of (row,col) is stored at (col,row). This transposition gives the
                // adjugate, so dividing by the determinant yields the inverse; for diag(2,3,4) the
                // result is diag(1/2,1/3,1/4).
                for (int row = 0; row < result.m.GetLength(0); row++)
                    for (int col = 0; col < result.m.GetLength(1); col++)
                        //aggiungere determinante facilmente con singola divisione
                        result.m[col, row] = Matrix3.AlgebricComplement(mat, row, col) / determ;

                return result;
            }//else da tutte le altre casistiche!
            
        }//end method InvertMatrix

        /// <summary>Metodo per calcolo di Complemento Algebrico su singolo elemento</summary>
        public static double AlgebricComplement(Matrix3 mat, int row, int col)
        {
            // c and w are the indices in the 2x2 minor after removing the chosen row and column.
            int c = 0, w = 0; //indici di riga e colonna per matrice appoggio
            var support = new Matrix3(new ColumnVector3(), new ColumnVector3(), new ColumnVector3());
            // The minor fills only the top-left 2x2 block; setting [2,2] to 1 makes the 3x3
            // determinant equal to that 2x2 determinant.
            support[0, 0] = 1;
            support[1, 1] = 1;
            support[2, 2] = 1;

            //scelta finale riga/col da ignorare e successiva copia su support
            for (var i = 0; i < mat.m.GetLength(0); i++)
                for (var j = 0; j < mat.m.GetLength(1); j++)
                    if (i != row && j != col)
                    {
                        //selezione indice di riga
                        if (i < row) c = i;
                        else if (i > row) c = i - 1;

                        //selezione indice di colonna
                        if (j < col) w = j;
                        else if (j > col) w = j - 1;

                        //aggiunta elemento alla matrice di appoggio
                        support.m[c, w] = mat.m[i, j];
                    }
            // row+col+2 has the same parity as row+col, so the sign is +1 for even index sums and
            // -1 for odd ones.
            return Math.Pow(-1, row + col + 2) * support.Determinant;
        }//fine method per calcolo complemento algebrico

		#region take_out_binary_operator
		//Operators
		/// <summary>Moltiplicazione Full Matrix x Full Matrix</summary>
		public static Matrix3 operator *(Matrix3 lhs, Matrix3 rhs)
        {
            // Standard row-by-column product; the order matters, since lhs*rhs generally differs
            // from rhs*lhs.
            var result = new Matrix3();
            for (ushort row = 0; row < UsefulValues.dim; row++)
                for (ushort col = 0; col < UsefulValues.dim; col++)
                {
                    // The sum over i of lhs[row,i]*rhs[i,col] gives entry (row,col).
                    double product = 0.0;
                    for (ushort i = 0; i < UsefulValues.dim; i++)
                        product += lhs[row, i] * rhs[i, col];
                    result[row, col] = product;
                }

            return result;
        }

        /// <summary>Moltiplicazione matrice per vector</summary>
        public static ColumnVector3 operator *(Matrix3 lhsMatrix, ColumnVector3 rhsColumnVector)
        {
            // Each result component is the dot product of one matrix row with the vector; for
            // example One * v gives v.
            var result = new ColumnVector3();
            for (ushort row = 0; row < UsefulValues.dim; row++)
            {
                double colSum = 0.0;
                for (ushort i = 0; i < UsefulValues.dim; i++) colSum += lhsMatrix[row, i] * rhsColumnVector[i];
                result[row] = colSum;
            }

            return result;
        }

        /// <summary>Equals operator.</summary>
        public static bool operator ==(Matrix3 lhs, Matrix3 rhs)
        {
            // Reference match, including both null, is equal without comparing entries.
            if (ReferenceEquals(lhs, rhs)) return true;
            if (lhs is null && !(rhs is null) || !(lhs is null) && rhs is null) return false;

            // Stops at the first entry pair outside tolerance; all dim*dim entries must match
            // within DoubleAccuracy.
            for (ushort i = 0; i < UsefulValues.dim; i++)
                for (ushort j = 0; j < UsefulValues.dim; j++)
                    if (!DoubleAccuracy.AreEqual(lhs[i, j], rhs[i, j])) return false;
            return true;
        }

        /// <summary>Not Equals operator.</summary>
        public static bool operator !=(Matrix3 lhs, Matrix3 rhs)
            => !(lhs == rhs);
		#endregion

        /// <summary>Equals method.</summary>
        public override bool Equals(object obj)
        {
            // Null or a non-Matrix3 object gives false.
            if (!(obj is Matrix3)) return false; 
            else return this == (Matrix3)obj;
        }

        /// <summary>Hash code method.</summary>
        // Entries are compared within a tolerance, so a constant hash keeps equal matrices consistent with Equals.
        public override int GetHashCode() => 0;

        ///<summary>String representation of thematrix.</summary>
        public override string ToString()
        {
			//visualizzazione matrice in modalità standard
			string result = "[";
            for (ushort i = 0; i < UsefulValues.dim; i++)
            {
                for (ushort j = 0; j < UsefulValues.dim; j++)
                {
                    // Rows are separated by line breaks and entries by two spaces, with no
                    // trailing separator.
                    result += DoubleAccuracy.ToString(this.m[i, j]);
                    //carattere di spazio dopo un elemento
                    if(j < UsefulValues.dim - 1) result += "  ";
                }//end vertical for
                //carattere di nuova stringa
                if (i < UsefulValues.dim - 1) result += "\n";
            }
            result += "]";
            return result;
        }//end method ToString

		/// <summary>
		/// Standard zero matrix.
		/// </summary>
		public static readonly Matrix3 Zero = new Matrix3();

		/// <summary>
		/// Matrix built from the standard unit column vectors.
		/// </summary>
		public static readonly Matrix3 One = new Matrix3(ColumnVector3.One0, ColumnVector3.One1, ColumnVector3.One2);

    }//end class Matrix3

}
