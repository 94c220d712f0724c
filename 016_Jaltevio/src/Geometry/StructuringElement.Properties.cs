namespace Jaltevio.Geometry
{
	using Jaltevio.System;
	using Jaltevio.System.Serialization.Binary;

	/// <summary>
	/// The extended properties and the binary form.
	/// </summary>
	public partial class StructuringElement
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
		/// Writes the number of items, each item, then the extended properties.
		/// </summary>
		public virtual unsafe void Write(IWriter writer)
		{
			int count = m_items.Count;
			writer.Write(new global::System.IntPtr(&count), sizeof(int));
			foreach (ICoordinates item in m_items)
				writer.Write(item);
			((ISerializable)m_extendedProperties).Write(writer);
		}

		/// <summary>
		/// Reads what Write wrote, in place of the current items.
		/// </summary>
		public virtual unsafe void Read(IReader reader)
		{
			int count;
			reader.Read(new global::System.IntPtr(&count), sizeof(int));
			m_items.Clear();
			for (int index = 0; index < count; ++index)
			{
				object item = null;
				reader.Read(ref item);
				m_items.Add((ICoordinates)item);
			}
			m_dirty = true;
			((ISerializable)m_extendedProperties).Read(reader);
		}
	}
}
