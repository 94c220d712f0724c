namespace Jaltevio.Geometry
{
	using Jaltevio.System;
	using Jaltevio.System.Serialization.Binary;

	/// <summary>
	/// The box, the weights, the extended properties and the binary form. The weights are held
	/// position after position over the box, the first axis running fastest.
	/// </summary>
	public partial class Kernel
	{
		private IBox m_bounds;
		private double[] m_weights = new double[0];
		private ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();

		public unsafe Kernel(IBox bounds, double[] weights)
			: this((Jaltevio_.System.Template.NativeHandle33*)null)
		{
			m_bounds = bounds;
			m_weights = (double[])weights.Clone();
		}

		public virtual IBox Bounds
		{
			get { return m_bounds; }
		}

		/// <summary>
		/// A copy of the weights.
		/// </summary>
		public virtual double[] Weights
		{
			get { return (double[])m_weights.Clone(); }
		}

		/// <summary>
		/// Whether every weight is a whole number.
		/// </summary>
		public virtual bool IsIntegralWeights
		{
			get { return global::System.Array.TrueForAll(m_weights, weight => weight == global::System.Math.Floor(weight)); }
		}

		/// <summary>
		/// The weights are held as they apply, so the integral weights are divided by 1.
		/// </summary>
		public virtual double Factor
		{
			get { return 1.0; }
		}

		public virtual double this[ICoordinates position]
		{
			get { return m_weights[IndexOf(position)]; }
			set { m_weights[IndexOf(position)] = value; }
		}

		private int IndexOf(ICoordinates position)
		{
			ICoordinates size = m_bounds.Size;
			long index = 0;
			for (int axis = size.AxisCount - 1; axis >= 0; --axis)
				index = index * size[axis].Value + (position[axis].Value - m_bounds.P1[axis].Value);
			return (int)index;
		}

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get { return m_extendedProperties; }
		}

		public virtual bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties.ContainsKey(name);
		}

		/// <summary>
		/// Writes the axes, the two corners, the number of weights and the weights, then the
		/// extended properties.
		/// </summary>
		public virtual unsafe void Write(IWriter writer)
		{
			int axes = (int)m_bounds.P1.Axes;
			writer.Write(new global::System.IntPtr(&axes), sizeof(int));
			for (int axis = 0; axis < m_bounds.P1.AxisCount; ++axis)
			{
				long p1 = m_bounds.P1[axis].Value;
				long p2 = m_bounds.P2[axis].Value;
				writer.Write(new global::System.IntPtr(&p1), sizeof(long));
				writer.Write(new global::System.IntPtr(&p2), sizeof(long));
			}
			int count = m_weights.Length;
			writer.Write(new global::System.IntPtr(&count), sizeof(int));
			fixed (double* weights = m_weights)
				writer.Write(new global::System.IntPtr(weights), (ulong)(count * sizeof(double)));
			((ISerializable)m_extendedProperties).Write(writer);
		}

		/// <summary>
		/// Reads what Write wrote, in place of the current box and weights.
		/// </summary>
		public virtual unsafe void Read(IReader reader)
		{
			int axes;
			reader.Read(new global::System.IntPtr(&axes), sizeof(int));
			ICoordinates p1 = new Coordinates((AxisEnum)axes);
			ICoordinates p2 = new Coordinates((AxisEnum)axes);
			for (int axis = 0; axis < p1.AxisCount; ++axis)
			{
				long value1;
				long value2;
				reader.Read(new global::System.IntPtr(&value1), sizeof(long));
				reader.Read(new global::System.IntPtr(&value2), sizeof(long));
				p1[axis] = value1;
				p2[axis] = value2;
			}
			m_bounds = new Box(p1, p2);
			int count;
			reader.Read(new global::System.IntPtr(&count), sizeof(int));
			m_weights = new double[count];
			fixed (double* weights = m_weights)
				reader.Read(new global::System.IntPtr(weights), (ulong)(count * sizeof(double)));
			((ISerializable)m_extendedProperties).Read(reader);
		}
	}
}
