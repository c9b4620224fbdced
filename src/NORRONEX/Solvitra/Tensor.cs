/*
 * Dense matrix of doubles with basic linear algebra, plus helpers for 6-entry Voigt stress columns
 * and isotropic elastic matrices. Each operator returns a new Tensor and leaves its operands
 * unchanged. Products and sums of mismatched sizes throw. StiffnessMatrix and ComplianceMatrix
 * build the two matrices that convert between strains and stresses. InverseMatrix inverts any
 * square matrix numerically, so it can turn one of these into the other.
 */
using System;

namespace NORRONEX.Solvitra
{
    /// <summary>
    /// Matrix of doubles stored in row order. Tensor(n) is an n x 1 column; stresses and strains
    /// are 6-entry columns in the Voigt order 11, 22, 33, 12, 23, 13, with tensor shear stresses and
    /// engineering shear strains.
    /// </summary>
    public class Tensor
    {
        int _rows;
        int _cols;
        /// <summary>
        /// Holds rows*cols entries; entry (i, j) sits at i*_cols + j.
        /// </summary>
        double[] _data;

        public Tensor(int n) : this(n, 1) { }

        public Tensor(int rows, int cols)
        {
            _rows = rows;
            _cols = cols;
            _data = new double[rows * cols];
        }

        /// <summary>
        /// Copies into a freshly allocated array, so later edits to the copy never reach the
        /// source.
        /// </summary>
        public Tensor(Tensor tensor) : this(tensor._rows, tensor._cols)
        {
            Array.Copy(tensor._data, _data, _data.Length);
        }

        /// <summary>
        /// The i-th entry in row order, so the 1 x 1 result of a product reads as [0].
        /// </summary>
        public double this[int i]
        {
            get { return _data[i]; }
            set { _data[i] = value; }
        }

        public double this[int i, int j]
        {
            // In a 6 x 6 matrix, entry (2, 3) is _data[2*6 + 3] = _data[15].
            get { return _data[i * _cols + j]; }
            set { _data[i * _cols + j] = value; }
        }

        public Tensor Transposition()
        {
            Tensor result = new Tensor(_cols, _rows);
            for (int i = 0; i < _rows; i++)
                for (int j = 0; j < _cols; j++)
                    result[j, i] = this[i, j];
            return result;
        }

        public void Clear()
        {
            Array.Clear(_data, 0, _data.Length);
        }

        public static Tensor operator *(Tensor a, Tensor b)
        {
            // Inner sizes must agree: a 1 x 6 row times a 6 x 1 column gives a 1 x 1 result, read
            // as [0].
            if (a._cols != b._rows) throw new Exception("Tensor: product of mismatched sizes");
            Tensor result = new Tensor(a._rows, b._cols);
            for (int i = 0; i < a._rows; i++)
                for (int j = 0; j < b._cols; j++)
                {
                    double sum = 0;
                    for (int k = 0; k < a._cols; k++)
                        sum += a[i, k] * b[k, j];
                    result[i, j] = sum;
                }
            return result;
        }

        public static Tensor operator *(double scalar, Tensor a)
        {
            // Scales a copy, so a is untouched.
            Tensor result = new Tensor(a);
            for (int i = 0; i < result._data.Length; i++)
                result._data[i] *= scalar;
            return result;
        }

        public static Tensor operator +(Tensor a, Tensor b)
        {
            return Combine(a, b, 1);
        }

        public static Tensor operator -(Tensor a, Tensor b)
        {
            return Combine(a, b, -1);
        }

        static Tensor Combine(Tensor a, Tensor b, double sign)
        {
            if (a._rows != b._rows || a._cols != b._cols) throw new Exception("Tensor: sum of mismatched sizes");
            // Starts from a copy of a and adds sign*b, so sign -1 yields a - b.
            Tensor result = new Tensor(a);
            for (int i = 0; i < result._data.Length; i++)
                result._data[i] += sign * b._data[i];
            return result;
        }

        /// <summary>
        /// Gauss-Jordan elimination with partial pivoting; a singular matrix throws.
        /// </summary>
        public Tensor InverseMatrix()
        {
            if (_rows != _cols) throw new Exception("Tensor: InverseMatrix: matrix is not square");
            int n = _rows;
            Tensor a = new Tensor(this);
            Tensor inverse = new Tensor(n, n);
            // The inverse starts as the identity and gets every row operation applied to a; once a
            // has become the identity, it holds the inverse.
            for (int i = 0; i < n; i++) inverse[i, i] = 1;

            for (int col = 0; col < n; col++)
            {
                // Partial pivoting takes the largest magnitude at or below the diagonal to limit
                // round-off.
                int pivot = col;
                for (int row = col + 1; row < n; row++)
                    if (Math.Abs(a[row, col]) > Math.Abs(a[pivot, col])) pivot = row;
                // The NaN test is needed because every comparison with NaN is false, so a NaN
                // pivot would pass the threshold check.
                if (Math.Abs(a[pivot, col]) < 1e-300 || double.IsNaN(a[pivot, col]))
                    throw new Exception("Tensor: InverseMatrix: singular matrix");
                if (pivot != col)
                {
                    // Rows are swapped in both matrices so they stay paired.
                    a.SwapRows(pivot, col);
                    inverse.SwapRows(pivot, col);
                }
                // The pivot is saved first because a[col, col] becomes 1 during the loop, and
                // later columns would otherwise be divided by 1.
                double diagonal = a[col, col];
                for (int j = 0; j < n; j++)
                {
                    a[col, j] /= diagonal;
                    inverse[col, j] /= diagonal;
                }
                for (int row = 0; row < n; row++)
                {
                    if (row == col) continue;
                    // The factor is read before the row changes, because a[row, col] turns to 0
                    // inside the loop.
                    double factor = a[row, col];
                    if (factor == 0) continue;
                    for (int j = 0; j < n; j++)
                    {
                        a[row, j] -= factor * a[col, j];
                        inverse[row, j] -= factor * inverse[col, j];
                    }
                }
            }
            return inverse;
        }

        void SwapRows(int first, int second)
        {
            for (int j = 0; j < _cols; j++)
            {
                double temp = this[first, j];
                this[first, j] = this[second, j];
                this[second, j] = temp;
            }
        }

        /// <summary>
        /// sqrt(J2) of a 6-entry stress with tensor shear components.
        /// </summary>
        public double InvariantJ()
        {
            double s11 = _data[0], s22 = _data[1], s33 = _data[2];
            // Example: uniaxial s11 = 6 and all others 0 gives (36 + 0 + 36)/6 = 12, so the result
            // is sqrt(12) = 3.464.
            double j2 = ((s11 - s22) * (s11 - s22) + (s22 - s33) * (s22 - s33) + (s33 - s11) * (s33 - s11)) / 6.0
                + _data[3] * _data[3] + _data[4] * _data[4] + _data[5] * _data[5];
            return Math.Sqrt(j2);
        }

        /// <summary>
        /// Isotropic elastic stiffness from engineering shear strains to tensor shear stresses.
        /// </summary>
        public static Tensor StiffnessMatrix(double E, double nu)
        {
            // Example: E = 210, nu = 0.25 gives G = 84 and lame = 52.5/0.625 = 84, so the normal
            // diagonal is 252; nu = 0.5 divides by zero.
            double G = E / (2 * (1 + nu));
            double lame = E * nu / ((1 + nu) * (1 - 2 * nu));
            Tensor result = new Tensor(6, 6);
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                    result[i, j] = lame;
                // Runs after the row is filled with lame, so it overwrites only the diagonal.
                result[i, i] = lame + 2 * G;
                // Shear rows get only a diagonal G; every coupling between normal and shear
                // entries stays 0.
                result[i + 3, i + 3] = G;
            }
            return result;
        }

        /// <summary>
        /// Inverse of StiffnessMatrix: 1/E and -nu/E on the normal rows, 1/G on the shear rows.
        /// </summary>
        public static Tensor ComplianceMatrix(double E, double nu)
        {
            double G = E / (2 * (1 + nu));
            Tensor result = new Tensor(6, 6);
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                    result[i, j] = -nu / E;
                // Example: E = 210, nu = 0.25 gives 1/210 on the diagonal and -0.25/210 off it.
                result[i, i] = 1 / E;
                // 1/G equals 2(1 + nu)/E.
                result[i + 3, i + 3] = 1 / G;
            }
            return result;
        }
    }
}
