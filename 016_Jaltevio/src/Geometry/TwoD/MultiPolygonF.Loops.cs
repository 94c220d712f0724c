namespace Jaltevio.Geometry.TwoD
{
	public partial class MultiPolygonF
	{
		private Loops m_loops;

		public MultiPolygonF()
		{
		}

		/// <summary>
		/// A multipolygon on the axes given, with no loop yet.
		/// </summary>
		public MultiPolygonF(AxisEnum axes)
		{
			Axes = axes;
		}

		/// <summary>
		/// The closed loops of points the multipolygon is made of.
		/// </summary>
		public virtual unsafe Loops Loops
		{
			get
			{
				if (m_loops == null)
				{
					m_loops = new Loops(null);
				}
				return m_loops;
			}
		}

		/// <summary>
		/// The engine's intersection of two multipolygons (null when they do not meet) is not here;
		/// it says so.
		/// </summary>
		public static MultiPolygonF Intersection(IMultiPolygonF multiPolygon1, IMultiPolygonF multiPolygon2)
		{
			throw new Jaltevio.System.Exception(Library.LocalizedString("The engine's polygon clipping is not available"));
		}

		/// <summary>
		/// The engine's difference of two multipolygons (null when the first lies within the
		/// second) is not here; it says so.
		/// </summary>
		public static MultiPolygonF Difference(IMultiPolygonF multiPolygon1, IMultiPolygonF multiPolygon2)
		{
			throw new Jaltevio.System.Exception(Library.LocalizedString("The engine's polygon clipping is not available"));
		}
	}
}
