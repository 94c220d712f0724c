namespace Jaltevio.Geometry
{
	using Jaltevio.Math;

	public partial class Rotation
	{
		/// <summary>
		/// The plane rotation by Theta about Center as a 3x3 homogeneous matrix: the first index is
		/// the input coordinate (x, y, 1), the second the output one, so the translation sits at
		/// [2, 0] and [2, 1].
		/// </summary>
		public virtual IMatrixD HomogeneousMatrix()
		{
			if (m_center != null && (m_center.Axes & AxisEnum.Z) != 0)
			{
				return SpaceHomogeneousMatrix();
			}
			double c = global::System.Math.Cos(m_theta);
			double s = global::System.Math.Sin(m_theta);
			double cx = m_center == null ? 0 : m_center.X ?? 0;
			double cy = m_center == null ? 0 : m_center.Y ?? 0;

			IMatrixD m = MatrixD.Identity(3);
			m[0, 0] = c;
			m[1, 0] = -s;
			m[2, 0] = cx - c * cx + s * cy;
			m[0, 1] = s;
			m[1, 1] = c;
			m[2, 1] = cy - s * cx - c * cy;
			return m;
		}
			/// <summary>
		/// The rotation in space about Center as a 4x4 homogeneous matrix, with the same index order:
		/// the elevation turns about the first axis, then the azimuth about the second, then the roll
		/// about the third; the translation sits at [3, 0], [3, 1] and [3, 2].
		/// </summary>
		private IMatrixD SpaceHomogeneousMatrix()
		{
			double ce = global::System.Math.Cos(m_theta), se = global::System.Math.Sin(m_theta);
			double ca = global::System.Math.Cos(m_azimuth), sa = global::System.Math.Sin(m_azimuth);
			double cr = global::System.Math.Cos(m_roll), sr = global::System.Math.Sin(m_roll);
			double[,] rx = { { 1, 0, 0 }, { 0, ce, -se }, { 0, se, ce } };
			double[,] ry = { { ca, 0, sa }, { 0, 1, 0 }, { -sa, 0, ca } };
			double[,] rz = { { cr, -sr, 0 }, { sr, cr, 0 }, { 0, 0, 1 } };
			double[] center = { m_center.X ?? 0, m_center.Y ?? 0, m_center.Z ?? 0 };
			IMatrixD m = MatrixD.Identity(4);
			for (int row = 0; row < 3; row++)
			{
				double t = center[row];
				for (int col = 0; col < 3; col++)
				{
					double r = 0;
					for (int i = 0; i < 3; i++)
					{
						for (int j = 0; j < 3; j++)
						{
							r += rz[row, i] * ry[i, j] * rx[j, col];
						}
					}
					m[col, row] = r;
					t -= r * center[col];
				}
				m[3, row] = t;
			}
			return m;
		}
	}
}
