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
	}
}
