using System;
using System.Runtime.CompilerServices;
using Jaltevio.IO;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
	/// <summary>
	/// The table part of ObjectSet: its objects (rows, by key) and attributes (columns, by name);
	/// the value of an object for an attribute is held by the attribute.
	/// </summary>
	public partial class ObjectSet
	{
		private static LIString m_namePropertyName = new LIString("Property.Object.Name");

		private bool m_disableEvents;
		private IExtendedPropertyDictionary m_extendedProperties;
		private string m_fileName;
		private string m_suggestedFileName;
		private bool m_saved;
		private bool m_mustBeSaved;

		public ObjectSet()
		{
			global::Jaltevio.Interop.SafeProxyHandle handle = this.ProxyHandle;
			m_attributes = new AttributeDictionary(this);
			m_objects = new ObjectDictionary(this);
		}

		public virtual IAttributeDictionary Attributes
		{
			get
			{
				return m_attributes;
			}
		}

		public virtual IObjectDictionary Objects
		{
			get
			{
				return m_objects;
			}
		}

		public virtual Key[] Keys
		{
			get
			{
				return m_objects.Keys;
			}
		}

		public virtual LIString Name
		{
			get
			{
				return ExtendedPropertyExists(m_namePropertyName) ? ExtendedProperties[m_namePropertyName].Value as LIString : null;
			}
			set
			{
				ExtendedPropertiesHelper.SetName(this, value);
			}
		}

		/// <summary>
		/// The value of the object of that key for the attribute of that name. The attribute and the
		/// object must be in the set.
		/// </summary>
		[IndexerName("Value")]
		public virtual object this[LIString attributeName, Key key]
		{
			get
			{
				return GetAttribute(attributeName, key)[key];
			}
			set
			{
				GetAttribute(attributeName, key)[key] = value;
			}
		}

		private IAttribute GetAttribute(LIString attributeName, Key key)
		{
			IAttribute attribute = m_attributes[attributeName];
			if (attribute == null)
			{
				throw new global::System.Exception(string.Format(Library.LocalizedString("Attribute not found '{0}'"), attributeName.Value));
			}
			if (!m_objects.ContainsKey(key))
			{
				throw new global::System.Exception(string.Format(Library.LocalizedString("Object not found {0}"), key));
			}
			return attribute;
		}

		/// <summary>
		/// Takes the attributes and objects of the object set that the file's reader reads.
		/// </summary>
		public virtual void Read(string fileName)
		{
			IObjectSet read = global::Jaltevio.IO.Globals.Readers.Read(fileName, ConversionOptionsEnum.Default) as IObjectSet;
			if (read == null)
			{
				throw new global::System.Exception(string.Format(Library.LocalizedString("No object set read from {0}"), fileName));
			}
			CopyFrom(read);
			m_fileName = fileName;
			m_saved = true;
		}

		public virtual void Write(string fileName)
		{
			global::Jaltevio.IO.Globals.Writers.Write(fileName, this, ConversionOptionsEnum.Default);
			m_fileName = fileName;
			m_saved = true;
		}

		/// <summary>
		/// Lets the room kept for objects go.
		/// </summary>
		public virtual void Compact()
		{
			m_objects.Capacity = m_objects.Count;
		}

		/// <summary>
		/// Writes the attributes (name, type), the keys, then each object's values in key order.
		/// </summary>
		public virtual void Write(global::Jaltevio.System.Serialization.Binary.IWriter writer)
		{
			LIString[] names = m_attributes.Keys;
			Key[] keys = m_objects.Keys;
			writer.Write(names.Length);
			foreach (LIString name in names)
			{
				writer.Write(name.Value);
				writer.Write(m_attributes[name].DataType.AssemblyQualifiedName);
			}
			writer.Write(keys.Length);
			foreach (Key key in keys)
			{
				writer.Write(key.Value);
				foreach (LIString name in names)
				{
					writer.Write(m_attributes[name][key]);
				}
			}
		}

		public virtual void Read(global::Jaltevio.System.Serialization.Binary.IReader reader)
		{
			m_objects.Clear();
			m_attributes.Clear();
			object count = null;
			reader.Read(ref count);
			LIString[] names = new LIString[(int)count];
			for (int i = 0; i < names.Length; i++)
			{
				object name = null;
				object typeName = null;
				reader.Read(ref name);
				reader.Read(ref typeName);
				names[i] = new LIString((string)name, false);
				m_attributes.Add(Type.GetType((string)typeName), names[i]);
			}
			reader.Read(ref count);
			for (int i = 0; i < (int)count; i++)
			{
				object keyValue = null;
				reader.Read(ref keyValue);
				Key key = new Key((long)keyValue);
				m_objects.Add(key);
				foreach (LIString name in names)
				{
					object value = null;
					reader.Read(ref value);
					m_attributes[name][key] = value;
				}
			}
		}

		/// <summary>
		/// A new object set with the same attributes, objects and values.
		/// </summary>
		public virtual object Clone()
		{
			ObjectSet clone = new ObjectSet();
			clone.CopyFrom(this);
			return clone;
		}

		private void CopyFrom(IObjectSet source)
		{
			m_objects.Clear();
			m_attributes.Clear();
			foreach (IAttribute attribute in source.Attributes.Values)
			{
				m_attributes.Add(attribute.DataType, attribute.Name);
			}
			foreach (Key key in source.Keys)
			{
				m_objects.Add(key);
				foreach (IAttribute attribute in source.Attributes.Values)
				{
					m_attributes[attribute.Name][key] = attribute[key];
				}
			}
		}

		public virtual bool DisableEvents
		{
			get
			{
				return m_disableEvents;
			}
			set
			{
				bool previous = m_disableEvents;
				m_disableEvents = value;
				// The objects raise no item events while the set's are off; once they come back on,
				// PropertyChanged tells the set's views to catch up at once.
				((IDisableEvents)m_objects).DisableEvents = value;
				if (previous != value)
				{
					raise_PropertyChanged(this, new PropertyChangedEventArgs("DisableEvents", previous));
				}
			}
		}

		public virtual IExtendedPropertyDictionary ExtendedProperties
		{
			get
			{
				if (m_extendedProperties == null)
				{
					m_extendedProperties = new ExtendedPropertyDictionary();
				}
				return m_extendedProperties;
			}
		}

		public virtual bool ExtendedPropertyExists(LIString name)
		{
			return m_extendedProperties != null && m_extendedProperties.ContainsKey(name);
		}

		public virtual ILIStringCollection PreviewExtendedPropertyNames
		{
			get
			{
				return Module1.CreateLIStringCollection();
			}
		}

		/// <summary>
		/// The set's own extended properties among those named.
		/// </summary>
		public virtual IExtendedPropertyDictionary PreviewExtendedProperties(ILIStringCollection propertyNames)
		{
			IExtendedPropertyDictionary properties = new ExtendedPropertyDictionary();
			foreach (LIString name in propertyNames)
			{
				if (ExtendedPropertyExists(name))
				{
					properties.Add(name, ExtendedProperties[name]);
				}
			}
			return properties;
		}

		public virtual string FileName
		{
			get
			{
				return m_fileName;
			}
			set
			{
				m_fileName = value;
			}
		}

		public virtual string SuggestedFileName
		{
			get
			{
				return m_suggestedFileName;
			}
			set
			{
				m_suggestedFileName = value;
			}
		}

		public virtual bool Saved
		{
			get
			{
				return m_saved;
			}
			set
			{
				m_saved = value;
			}
		}

		public virtual bool MustBeSaved
		{
			get
			{
				return m_mustBeSaved;
			}
			set
			{
				m_mustBeSaved = value;
			}
		}

		/// <summary>
		/// Writes the set to its file name; false when it has none.
		/// </summary>
		public virtual bool Save()
		{
			if (string.IsNullOrEmpty(m_fileName))
			{
				return false;
			}
			Write(m_fileName);
			return true;
		}
	}
}
