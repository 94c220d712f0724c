// Stand-in for the host's WMI service (System.Management), which Mono does not implement: a query finds no managed object, as on a host without WMI providers. Internal to the core, so its licence code uses it in place of Mono's System.Management; only the members that code calls.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
	internal class SelectQuery
	{
		private readonly string m_queryString;

		public SelectQuery(string queryOrClassName)
		{
			m_queryString = queryOrClassName;
		}
	}

	internal class ManagementObjectSearcher
	{
		private readonly SelectQuery m_query;

		public ManagementObjectSearcher(SelectQuery query)
		{
			m_query = query;
		}

		public ManagementObjectCollection Get()
		{
			return new ManagementObjectCollection(new List<ManagementObject>());
		}
	}

	internal class ManagementObjectCollection : IEnumerable
	{
		private readonly List<ManagementObject> m_objects;

		internal ManagementObjectCollection(List<ManagementObject> objects)
		{
			m_objects = objects;
		}

		public int Count
		{
			get { return m_objects.Count; }
		}

		public ManagementObjectEnumerator GetEnumerator()
		{
			return new ManagementObjectEnumerator(m_objects);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		internal class ManagementObjectEnumerator : IEnumerator
		{
			private readonly List<ManagementObject> m_objects;
			private int m_index = -1;

			internal ManagementObjectEnumerator(List<ManagementObject> objects)
			{
				m_objects = objects;
			}

			public ManagementObject Current
			{
				get { return m_objects[m_index]; }
			}

			object IEnumerator.Current
			{
				get { return Current; }
			}

			public bool MoveNext()
			{
				return ++m_index < m_objects.Count;
			}

			public void Reset()
			{
				m_index = -1;
			}
		}
	}

	internal class ManagementObject
	{
		private readonly PropertyDataCollection m_properties = new PropertyDataCollection();

		public PropertyDataCollection Properties
		{
			get { return m_properties; }
		}
	}

	internal class PropertyDataCollection
	{
		private readonly Dictionary<string, PropertyData> m_properties = new Dictionary<string, PropertyData>();

		public PropertyData this[string propertyName]
		{
			get
			{
				PropertyData property;
				return m_properties.TryGetValue(propertyName, out property) ? property : null;
			}
		}
	}

	internal class PropertyData
	{
		private object m_value;

		public object Value
		{
			get { return m_value; }
		}
	}
}
