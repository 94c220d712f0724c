/*
 * Reads and writes named extended properties on any object that implements
 * IExtendedPropertiesContainer. Find looks a property up either by the localized text of a key or
 * by LIString key. SetValue updates an existing property or adds one built by
 * Module1.CreateExtendedProperty. The static Property, Value, Name and LocalizedName indexer
 * objects expose these operations through indexer syntax. An object's name is kept as the value of
 * its Property.Object.Name property, and a feature value of 255 makes SetValue leave features
 * unapplied.
 */
#pragma warning disable 1591

namespace Jaltevio.System
{
	public  class ExtendedPropertiesHelper
	{
		
		/// <summary>
		/// This form throws when no item has the given name.
		/// </summary>
		public static T Find<T>(global::System.Collections.Generic.ICollection<T> collection, LIString name)
		{
			return ExtendedPropertiesHelper.Find<T>(collection, name, false);
		}
		
		/// <summary>
		/// Scans the collection in order and returns the first item whose Name indexer value equals
		/// name under ==. If none matches, it throws a localized "No item named" exception, or
		/// returns default(T) when noThrow is true.
		/// </summary>
		public static T Find<T>(global::System.Collections.Generic.ICollection<T> collection, LIString name, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool noThrow)
		{
			foreach (T current in collection)
			{
				if (ExtendedPropertiesHelper.m_nameIndexer[current] == name)
				{
					return current;
				}
			}
			if (!noThrow)
			{
				throw new global::System.Exception(string.Format(Jaltevio.Library.LocalizedString("No item named '{0}' was found"), name));
			}
			return default(T);
		}
		
		/// <summary>
		/// Compares each key's LocalizedString with ordinal, case-sensitive string equality and
		/// returns the first match. An object that is not a container, or that has no matching key,
		/// gives null.
		/// </summary>
		public static Jaltevio.System.IExtendedProperty Find(object obj, string propertyName)
		{
			Jaltevio.System.IExtendedPropertiesContainer extendedPropertiesContainer = obj as Jaltevio.System.IExtendedPropertiesContainer;
			if (extendedPropertiesContainer != null)
			{
				Jaltevio.System.IExtendedPropertyDictionary extendedProperties = extendedPropertiesContainer.ExtendedProperties;
				LIString[] keys = extendedProperties.Keys;
				for (int i = 0; i < keys.Length; i++)
				{
					LIString key = keys[i];
					if (key.LocalizedString == propertyName)
					{
						return extendedProperties[key];
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Uses the dictionary's own ContainsKey on the LIString key and tolerates a null
		/// ExtendedProperties. Otherwise it returns null, as the string overload does.
		/// </summary>
		public static Jaltevio.System.IExtendedProperty Find(object obj, LIString propertyName)
		{
			bool expected = true;
			Jaltevio.System.IExtendedPropertiesContainer extendedPropertiesContainer = obj as Jaltevio.System.IExtendedPropertiesContainer;
			if (extendedPropertiesContainer != null)
			{
				Jaltevio.System.IExtendedPropertyDictionary extendedProperties = extendedPropertiesContainer.ExtendedProperties;
				if (extendedProperties != null && extendedProperties.ContainsKey(propertyName) == expected)
				{
					return extendedProperties[propertyName];
				}
			}
			return null;
		}
		
		public static ExtendedPropertiesHelper.PropertyIndexer Property
		{
			get
			{
				return ExtendedPropertiesHelper.m_propertyIndexer;
			}
		}
		
		public static ExtendedPropertiesHelper.ValueIndexer Value
		{
			get
			{
				return ExtendedPropertiesHelper.m_valueIndexer;
			}
		}
		
		/// <summary>
		/// A non-container throws an exception naming its full type. An existing property gets the
		/// new Value and, unless features is 255, the new features. A missing property is added
		/// with the given features, or through the two-argument CreateExtendedProperty when
		/// features is 255.
		/// </summary>
		public static void SetValue(object obj, LIString propertyName, object value, Jaltevio.System.ExtendedPropertyFeaturesEnum features)
		{
			Jaltevio.System.IExtendedPropertiesContainer extendedPropertiesContainer = obj as Jaltevio.System.IExtendedPropertiesContainer;
			if (extendedPropertiesContainer == null)
			{
				throw new global::System.Exception(string.Format(Jaltevio.Library.LocalizedString("Object should implement IExtendedPropertiesContainer ('{0}')"), obj.GetType().FullName));
			}
			Jaltevio.System.IExtendedPropertyDictionary extendedProperties = extendedPropertiesContainer.ExtendedProperties;
			if (extendedProperties.ContainsKey(propertyName))
			{
				extendedProperties[propertyName].Value = value;
				if (features != (Jaltevio.System.ExtendedPropertyFeaturesEnum)255)
				{
					extendedProperties[propertyName].ExtendedPropertyFeatures = features;
					return;
				}
			}
			else
			{
				if (features != (Jaltevio.System.ExtendedPropertyFeaturesEnum)255)
				{
					extendedProperties.Add(Module1.CreateExtendedProperty(propertyName, value, features));
					return;
				}
				extendedProperties.Add(Module1.CreateExtendedProperty(propertyName, value));
			}
		}
		
		public static void SetValue(object obj, LIString propertyName, object value)
		{
			// 255 means no features were given, so an existing property keeps its features.
			Jaltevio.System.ExtendedPropertiesHelper.SetValue(obj, propertyName, value, (Jaltevio.System.ExtendedPropertyFeaturesEnum)(ushort)255);
		}
		
		public static ExtendedPropertiesHelper.NameIndexer Name
		{
			get
			{
				return ExtendedPropertiesHelper.m_nameIndexer;
			}
		}
		
		public static ExtendedPropertiesHelper.LocalizedNameIndexer LocalizedName
		{
			get
			{
				return ExtendedPropertiesHelper.m_localizedNameIndexer;
			}
		}
		
		public static void Remove(object obj, string extendedPropertyName)
		{
			// Finds the property by localized text and removes the property object itself. Nothing
			// happens when no match is found.
			Jaltevio.System.IExtendedProperty extendedProperty = Jaltevio.System.ExtendedPropertiesHelper.Find(obj, extendedPropertyName);
			if (extendedProperty != null)
			{
				(obj as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties.Remove(extendedProperty);
			}
		}
		
		public static void Remove(object obj, LIString extendedPropertyName)
		{
			Jaltevio.System.IExtendedProperty extendedProperty = Jaltevio.System.ExtendedPropertiesHelper.Find(obj, extendedPropertyName);
			if (extendedProperty != null)
			{
				(obj as Jaltevio.System.IExtendedPropertiesContainer).ExtendedProperties.Remove(extendedProperty);
			}
		}
		
		/// <summary>
		/// Backs PropertyIndexer. Unlike GetValue, it throws when the property is missing.
		/// </summary>
		internal static Jaltevio.System.IExtendedProperty GetProperty(object obj, LIString propertyName)
		{
			Jaltevio.System.IExtendedProperty extendedProperty = Jaltevio.System.ExtendedPropertiesHelper.Find(obj, propertyName);
			if (extendedProperty == null)
			{
				throw new global::System.Exception(string.Format(Jaltevio.Library.LocalizedString("Extended property '{0}' is not defined"), propertyName.LocalizedString));
			}
			return extendedProperty;
		}
		
		/// <summary>
		/// Returns null both when the property is missing and when its value is null, so callers
		/// cannot tell the two cases apart.
		/// </summary>
		internal static object GetValue(object obj, LIString propertyName)
		{
			Jaltevio.System.IExtendedProperty extendedProperty = Jaltevio.System.ExtendedPropertiesHelper.Find(obj, propertyName);
			if (extendedProperty != null)
			{
				return extendedProperty.Value;
			}
			return null;
		}
		
		internal static LIString GetName(object obj)
		{
			// Reads the name property through ValueIndexer. A string value is wrapped in a new
			// LIString, and any other type, or a missing property, gives null.
			object value = Jaltevio.System.ExtendedPropertiesHelper.m_valueIndexer[obj, Jaltevio.System.ExtendedPropertiesHelper.m_namePropertyName];
			LIString name = value as LIString;
			if (name != null)
			{
				return name;
			}
			string text = value as string;
			if (text != null)
			{
				return new LIString(text);
			}
			return null;
		}
		
		internal static void SetName(object obj, LIString value)
		{
			// Writes with feature value 5, so an existing name property has its features
			// overwritten as well as its value.
			Jaltevio.System.ExtendedPropertiesHelper.SetValue(obj, Jaltevio.System.ExtendedPropertiesHelper.m_namePropertyName, value, (Jaltevio.System.ExtendedPropertyFeaturesEnum)(ushort)5);
		}
		
		internal static string GetLocalizedName(object obj)
		{
			LIString name = Jaltevio.System.ExtendedPropertiesHelper.m_nameIndexer[obj];
			if (name != null)
			{
				return name.LocalizedString;
			}
			return null;
		}
		
		internal static void SetLocalizedName(object obj, string value)
		{
			// Goes through NameIndexer, so the text is stored as a new LIString under the name
			// property with feature value 5.
			Jaltevio.System.ExtendedPropertiesHelper.m_nameIndexer[obj] = new LIString(value, false);
		}
		
		public ExtendedPropertiesHelper()
		{
		}
		
		private static Jaltevio.System.ExtendedPropertiesHelper.PropertyIndexer m_propertyIndexer = new Jaltevio.System.ExtendedPropertiesHelper.PropertyIndexer();
		
		private static Jaltevio.System.ExtendedPropertiesHelper.ValueIndexer m_valueIndexer = new Jaltevio.System.ExtendedPropertiesHelper.ValueIndexer();
		
		private static Jaltevio.System.ExtendedPropertiesHelper.NameIndexer m_nameIndexer = new Jaltevio.System.ExtendedPropertiesHelper.NameIndexer();
		
		private static Jaltevio.System.ExtendedPropertiesHelper.LocalizedNameIndexer m_localizedNameIndexer = new Jaltevio.System.ExtendedPropertiesHelper.LocalizedNameIndexer();
		
		/// <summary>
		/// This is the key under which GetName and SetName keep an object's name.
		/// </summary>
		private static LIString m_namePropertyName = new LIString("Property.Object.Name");
		
		public  class PropertyIndexer
		{
			/// <summary>
			/// Throws through GetProperty when the property is missing; KeepAlive keeps the indexer
			/// reachable until the lookup returns.
			/// </summary>
			public virtual Jaltevio.System.IExtendedProperty this[object obj, LIString propertyName]
			{
				get
				{
					Jaltevio.System.IExtendedProperty property = Jaltevio.System.ExtendedPropertiesHelper.GetProperty(obj, propertyName);
					global::System.GC.KeepAlive(this);
					return property;
				}
			}
			
			public PropertyIndexer()
			{
			}
		}
		
		public  class ValueIndexer
		{
			public virtual object this[object obj, LIString propertyName]
			{
				get
				{
					object value = Jaltevio.System.ExtendedPropertiesHelper.GetValue(obj, propertyName);
					global::System.GC.KeepAlive(this);
					return value;
				}
				set
				{
					// Setting through this indexer never changes an existing property's features,
					// because the three-argument SetValue passes 255.
					Jaltevio.System.ExtendedPropertiesHelper.SetValue(obj, propertyName, value);
				}
			}
			
			public ValueIndexer()
			{
			}
		}
		
		public  class NameIndexer
		{
			/// <summary>
			/// Reads accept a name stored as either a string or an LIString; writes always store an
			/// LIString.
			/// </summary>
			public virtual LIString this[object obj]
			{
				get
				{
					LIString name = Jaltevio.System.ExtendedPropertiesHelper.GetName(obj);
					global::System.GC.KeepAlive(this);
					return name;
				}
				set
				{
					Jaltevio.System.ExtendedPropertiesHelper.SetName(obj, value);
				}
			}
			
			public NameIndexer()
			{
			}
		}
		
		public  class LocalizedNameIndexer
		{
			public virtual string this[object obj]
			{
				get
				{
					string localizedName = Jaltevio.System.ExtendedPropertiesHelper.GetLocalizedName(obj);
					global::System.GC.KeepAlive(this);
					return localizedName;
				}
				set
				{
					Jaltevio.System.ExtendedPropertiesHelper.SetLocalizedName(obj, value);
				}
			}
			
			public LocalizedNameIndexer()
			{
			}
		}
	}
}
#pragma warning restore 1591
