// Stand-in for the piece engine ALBPIECEOPLib.CAlbPiece: the piece matrix handed to the optimizers.
// One row a work: side, progressive, key, code, start X, Y, Z, end X, Y, Z (object[,], values
// resolved). StoreMatrixPiece writes the rows as tab-separated text, StoreMatrixBinPiece as a
// row count, a column count and the values (Int32 and Double, little-endian).
using System;
using System.Collections.Generic;
using System.IO;

namespace ALBPIECEOPLib
{
    public partial class CAlbPiece
    {
        private const int MatrixColumns = 10;
        private short matrixSide = -1;

        private object[,] Matrix(List<Lav> list, out short err)
        {
            err = 0;
            var m = new object[list.Count, MatrixColumns];
            for (int i = 0; i < list.Count; i++)
            {
                Lav l = list[i];
                double x0, y0, z0, x1, y1, z1;
                short r = Point(l, 1, out x0, out y0, out z0);
                if (r == 0) r = l.Pars.ContainsKey(8020) ? Point(l, 8020, out x1, out y1, out z1) : Point(l, 1, out x1, out y1, out z1);
                else x1 = y1 = z1 = 0;
                if (r != 0 && err == 0) err = r;
                object[] row = { l.Side, ProgOf(l), l.Key, l.Code, x0, y0, z0, x1, y1, z1 };
                for (int c = 0; c < MatrixColumns; c++) m[i, c] = row[c];
            }
            return m;
        }

        /// <summary>The matrix of every work of the piece; null without a piece.</summary>
        public object GetMatrixPiece(string stSetting)
        {
            short err;
            return isPiece ? Matrix(works, out err) : null;
        }

        /// <summary>Prepares the matrix of one side; answers its number of rows.</summary>
        public long InitSideMatrixPiece(short nSide)
        {
            matrixSide = nSide;
            return SideWorks(nSide).Count;
        }

        /// <summary>The matrix of the side prepared by InitSideMatrixPiece, once (then null, nErr -1).</summary>
        public object NextSideMatrixPiece(short nSide, out short nErr)
        {
            nErr = -1;
            if (!isPiece || nSide != matrixSide) return null;
            matrixSide = -1;
            return Matrix(SideWorks(nSide), out nErr);
        }

        public short StoreMatrixPiece(string pszPathName, string stSetting)
        {
            if (!isPiece) return ERR_NOPIECE;
            short err;
            object[,] m = Matrix(works, out err);
            var lines = new List<string>();
            for (int i = 0; i < m.GetLength(0); i++)
            {
                var row = new string[MatrixColumns];
                for (int c = 0; c < MatrixColumns; c++) row[c] = m[i, c] is double ? Format((double)m[i, c]) : m[i, c].ToString();
                lines.Add(string.Join("\t", row));
            }
            try { File.WriteAllLines(pszPathName, lines.ToArray()); }
            catch (Exception) { return ERR_FILE; }
            return err;
        }

        public short StoreMatrixBinPiece(string pszPathName, string stSetting)
        {
            if (!isPiece) return ERR_NOPIECE;
            short err;
            object[,] m = Matrix(works, out err);
            try
            {
                using (var w = new BinaryWriter(File.Create(pszPathName)))
                {
                    w.Write(m.GetLength(0));
                    w.Write(MatrixColumns);
                    for (int i = 0; i < m.GetLength(0); i++)
                        for (int c = 0; c < MatrixColumns; c++) w.Write(Convert.ToDouble(m[i, c]));
                }
            }
            catch (Exception) { return ERR_FILE; }
            return err;
        }
    }
}
