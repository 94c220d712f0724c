namespace Jaltevio.Geometry
{
	/// <summary>
	/// The angles of the rotation, in radians, and its center. The angle of a plane rotation and
	/// the elevation of a rotation in space are the same value; without a center given, the
	/// rotation is about the origin.
	/// </summary>
	public partial class Rotation
	{
		private double m_theta;
		private double m_azimuth;
		private double m_roll;
		private ICoordinatesD m_center;

		public Rotation(double theta)
			: this(theta, new CoordinatesD(AxisEnum.XY))
		{
		}

		public unsafe Rotation(double theta, ICoordinatesD center)
			: this((Jaltevio.Interop.Template.NativeHandle54*)null)
		{
			m_theta = theta;
			m_center = center;
		}

		public Rotation(double elevation, double azimuth, double roll)
			: this(elevation, azimuth, roll, new CoordinatesD(AxisEnum.XYZ))
		{
		}

		public Rotation(double elevation, double azimuth, double roll, ICoordinatesD center)
			: this(elevation, center)
		{
			m_azimuth = azimuth;
			m_roll = roll;
		}

		public virtual double Theta
		{
			get { return m_theta; }
			set { m_theta = value; }
		}

		public virtual double Elevation
		{
			get { return m_theta; }
			set { m_theta = value; }
		}

		public virtual double Azimuth
		{
			get { return m_azimuth; }
			set { m_azimuth = value; }
		}

		public virtual double Roll
		{
			get { return m_roll; }
			set { m_roll = value; }
		}

		public virtual ICoordinatesD Center
		{
			get { return m_center; }
			set { m_center = value; }
		}
	}
}
