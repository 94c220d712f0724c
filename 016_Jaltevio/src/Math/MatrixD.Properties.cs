namespace Jaltevio.Math
{
	using Jaltevio.System;
	using Jaltevio.System.Serialization.Binary;

	/// <summary>
	/// The extended properties and the binary form.
	/// </summary>
	public partial class MatrixD
	{
		private ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get { return m_extendedProperties; }
		}

		public virtual bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties.ContainsKey(name);
		}

		/// <summary>
		/// Writes the column and row counts, the cells row after row, then the extended properties.
		/// </summary>
		public virtual unsafe void Write(IWriter writer)
		{
			long colCount = m_colCount;
			long rowCount = m_rowCount;
			writer.Write(new global::System.IntPtr(&colCount), sizeof(long));
			writer.Write(new global::System.IntPtr(&rowCount), sizeof(long));
			fixed (double* values = m_values)
				writer.Write(new global::System.IntPtr(values), (ulong)(m_values.Length * sizeof(double)));
			((ISerializable)m_extendedProperties).Write(writer);
		}

		/// <summary>
		/// Reads what Write wrote, in place of the current cells.
		/// </summary>
		public virtual unsafe void Read(IReader reader)
		{
			long colCount;
			long rowCount;
			reader.Read(new global::System.IntPtr(&colCount), sizeof(long));
			reader.Read(new global::System.IntPtr(&rowCount), sizeof(long));
			m_colCount = colCount;
			m_rowCount = rowCount;
			m_values = new double[colCount * rowCount];
			fixed (double* values = m_values)
				reader.Read(new global::System.IntPtr(values), (ulong)(m_values.Length * sizeof(double)));
			((ISerializable)m_extendedProperties).Read(reader);
		}
	}
}
