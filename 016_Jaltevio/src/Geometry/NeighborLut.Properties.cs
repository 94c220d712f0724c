namespace Jaltevio.Geometry
{
	using Jaltevio.System;

	/// <summary>
	/// The extended properties.
	/// </summary>
	public partial class NgbLUT
	{
		private ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get { return m_extendedProperties; }
		}

		/// <summary>
		/// True when a property of this name is stored; looking it up never adds one.
		/// </summary>
		public virtual bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties.ContainsKey(name);
		}
	}
}
