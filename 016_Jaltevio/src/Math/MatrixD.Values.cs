namespace Jaltevio.Math
{
	using global::System;

	/// <summary>
	/// The cells of the matrix, stored row after row, and the matrix arithmetic.
	/// </summary>
	public partial class MatrixD
	{
		private long m_colCount;
		private long m_rowCount;
		private double[] m_values;

		public MatrixD(long colCount, long rowCount, double[] values)
		{
			m_colCount = colCount;
			m_rowCount = rowCount;
			m_values = values;
		}

		public virtual long ColCount
		{
			get { return m_colCount; }
			set { m_colCount = value; }
		}

		public virtual long RowCount
		{
			get { return m_rowCount; }
			set { m_rowCount = value; }
		}

		public virtual double[] Values
		{
			get { return m_values; }
			set { m_values = value; }
		}

		public virtual double this[long col, long row]
		{
			get { return m_values[row * m_colCount + col]; }
			set { m_values[row * m_colCount + col] = value; }
		}

		public virtual object Clone()
		{
			return new MatrixD(m_colCount, m_rowCount, (double[])m_values.Clone());
		}

		public static IMatrixD Identity(long size)
		{
			MatrixD identity = new MatrixD(size, size, new double[size * size]);
			for (long i = 0; i < size; ++i)
				identity[i, i] = 1.0;
			return identity;
		}

		/// <summary>
		/// The product m1 m2; m1 has as many columns as m2 has rows.
		/// </summary>
		public static IMatrixD Multiply(IMatrixD m1, IMatrixD m2)
		{
			MatrixD product = new MatrixD(m2.ColCount, m1.RowCount, new double[m2.ColCount * m1.RowCount]);
			for (long row = 0; row < m1.RowCount; ++row)
			{
				for (long col = 0; col < m2.ColCount; ++col)
				{
					double sum = 0.0;
					for (long k = 0; k < m1.ColCount; ++k)
						sum += m1[k, row] * m2[col, k];
					product[col, row] = sum;
				}
			}
			return product;
		}

		/// <summary>
		/// The product of the matrix and a column vector, such as a point in homogeneous
		/// coordinates.
		/// </summary>
		public static double[] Multiply(IMatrixD m, double[] vector)
		{
			double[] product = new double[m.RowCount];
			for (long row = 0; row < m.RowCount; ++row)
			{
				double sum = 0.0;
				for (long k = 0; k < m.ColCount; ++k)
					sum += m[k, row] * vector[k];
				product[row] = sum;
			}
			return product;
		}

		/// <summary>
		/// The inverse of a square matrix, by Gauss-Jordan elimination with partial pivoting.
		/// </summary>
		public static IMatrixD Inverse(IMatrixD m)
		{
			long n = m.RowCount;
			MatrixD work = new MatrixD(n, n, (double[])m.Values.Clone());
			MatrixD inverse = (MatrixD)Identity(n);
			for (long col = 0; col < n; ++col)
			{
				long pivot = col;
				for (long row = col + 1; row < n; ++row)
				{
					if (global::System.Math.Abs(work[col, row]) > global::System.Math.Abs(work[col, pivot]))
						pivot = row;
				}
				if (work[col, pivot] == 0.0)
					throw new InvalidOperationException(Library.LocalizedString("The matrix is singular and has no inverse"));
				SwapRows(work, col, pivot);
				SwapRows(inverse, col, pivot);
				double scale = work[col, col];
				for (long k = 0; k < n; ++k)
				{
					work[k, col] /= scale;
					inverse[k, col] /= scale;
				}
				for (long row = 0; row < n; ++row)
				{
					if (row == col)
						continue;
					double factor = work[col, row];
					if (factor == 0.0)
						continue;
					for (long k = 0; k < n; ++k)
					{
						work[k, row] -= factor * work[k, col];
						inverse[k, row] -= factor * inverse[k, col];
					}
				}
			}
			return inverse;
		}

		private static void SwapRows(MatrixD m, long row1, long row2)
		{
			if (row1 == row2)
				return;
			for (long col = 0; col < m.ColCount; ++col)
			{
				double value = m[col, row1];
				m[col, row1] = m[col, row2];
				m[col, row2] = value;
			}
		}

		/// <summary>
		/// True when every cell off the diagonal is within the tolerance of zero.
		/// </summary>
		public static bool IsDiagonal(IMatrixD m, double tolerance)
		{
			for (long row = 0; row < m.RowCount; ++row)
			{
				for (long col = 0; col < m.ColCount; ++col)
				{
					if (col != row && global::System.Math.Abs(m[col, row]) > tolerance)
						return false;
				}
			}
			return true;
		}
	}
}
