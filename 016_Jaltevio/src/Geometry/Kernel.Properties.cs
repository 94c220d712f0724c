namespace Jaltevio.Geometry
{
	using Jaltevio.System;
	using Jaltevio.System.Serialization.Binary;

	/// <summary>
	/// The extended properties and the binary form. The weights stay with the native kernel; the
	/// wrapper writes and reads what it holds itself, its extended properties.
	/// </summary>
	public partial class Kernel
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

		public virtual void Write(IWriter writer)
		{
			((ISerializable)m_extendedProperties).Write(writer);
		}

		public virtual void Read(IReader reader)
		{
			((ISerializable)m_extendedProperties).Read(reader);
		}
	}
}
