namespace Jaltevio.System
{
	/// <summary>
	/// What a device is: its driver, its name, the address it answers at (UniqueID) and its facets.
	/// </summary>
	public partial class Device
	{
		private LIString m_name;
		private LIString m_driverName;
		private global::System.String m_uniqueID;
		private global::System.Int32 m_index;
		private readonly IDeviceFacetCollection m_facets;
		private readonly ExtendedPropertyDictionary m_extendedProperties = new ExtendedPropertyDictionary();

		public Device(LIString driverName, LIString name, global::System.String uniqueID, IDeviceFacetCollection facets)
		{
			m_driverName = driverName;
			m_name = name;
			m_uniqueID = uniqueID;
			m_facets = facets;
			// A device made in managed code binds no native object: its proxy handle (made by the
			// getter) stays empty.
			_ = ProxyHandle;
		}

		public virtual LIString Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public virtual LIString DriverName
		{
			get { return m_driverName; }
			set { m_driverName = value; }
		}

		public virtual global::System.String UniqueID
		{
			get { return m_uniqueID; }
			set { m_uniqueID = value; }
		}

		public virtual global::System.Int32 Index
		{
			get { return m_index; }
			set { m_index = value; }
		}

		public virtual IDeviceFacetCollection Facets
		{
			get { return m_facets; }
		}

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get { return m_extendedProperties; }
		}

		public virtual global::System.Boolean ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties.ContainsKey(name);
		}
	}
}
