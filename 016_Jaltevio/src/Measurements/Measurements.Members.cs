using System;
using System.Collections.Generic;
using Jaltevio.System;
using Jaltevio.System.Collections;

namespace Jaltevio.Measurements
{
	/// <summary>
	/// The part of MeasurementsDictionary that the engine held: the measurements asked for, by the
	/// type of data measured, in the order the types were added.
	/// </summary>
	public partial class MeasurementsDictionary
	{
		private List<Type> m_keys = new List<Type>();
		private Dictionary<Type, IMeasurementCollection> m_items = new Dictionary<Type, IMeasurementCollection>();

		public unsafe MeasurementsDictionary()
			: this((Jaltevio.System.Template.NativeRefreshHandle*)null)
		{
		}

		public virtual int Count
		{
			get { return m_keys.Count; }
		}

		public virtual Type[] Keys
		{
			get { return m_keys.ToArray(); }
		}

		/// <summary>
		/// The measurements of the type, or null when it has none.
		/// </summary>
		public virtual IMeasurementCollection this[Type key]
		{
			get
			{
				IMeasurementCollection measurements;
				return m_items.TryGetValue(key, out measurements) ? measurements : null;
			}
			set
			{
				if (m_items.ContainsKey(key))
				{
					CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)m_keys.IndexOf(key), value, m_items[key]);
					raise_ItemChanging(this, e);
					if (e.AllowChange == false)
					{
						throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
					}
					m_items[key] = value;
					e.EventType = CollectionEventTypeEnum.cetItemChanged;
					raise_ItemChanged(this, e);
				}
				else
				{
					Add(key, value);
				}
			}
		}

		public virtual void Add(Type type, IMeasurementCollection item)
		{
			CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, (long)m_keys.Count, item);
			raise_ItemAdding(this, e);
			if (e.AllowChange == false)
			{
				throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item insertion denied: {0}"), e.DenialDescription));
			}
			m_items.Add(type, item);
			m_keys.Add(type);
			e.EventType = CollectionEventTypeEnum.cetItemAdded;
			raise_ItemAdded(this, e);
		}

		/// <summary>
		/// Adds the measurement to those of the type, making the type's collection when it has none.
		/// </summary>
		public virtual void Add(Type type, IMeasurement measurement)
		{
			IMeasurementCollection measurements = this[type];
			if (measurements == null)
			{
				measurements = new MeasurementCollection();
				Add(type, measurements);
			}
			measurements.Add(measurement);
		}

		/// <summary>
		/// Asks for the measurement of that name that the program's measurers give for the type
		/// (Globals.Measurements), under the name asked for (the attribute it gives is read under that
		/// name); a name they do not know throws.
		/// </summary>
		public virtual void Add(Type type, LIString measurementName)
		{
			IMeasurement known = (object)this == Globals.Measurements ? null : Globals.Measurements.Find(type, measurementName);
			if (known == null)
			{
				throw new global::System.Exception(string.Format(Library.LocalizedString("Measurement not found '{0}'"), measurementName));
			}
			Add(type, new Measurement(measurementName, known.ValueType, known.Measurer));
		}

		public virtual void Add(Type type, string measurementName)
		{
			Add(type, new LIString(measurementName));
		}

		public virtual bool Remove(Type type)
		{
			if (!m_items.ContainsKey(type))
			{
				return false;
			}
			CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, (long)m_keys.IndexOf(type), m_items[type]);
			raise_ItemRemoving(this, e);
			if (e.AllowChange == false)
			{
				throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item removal denied: {0}"), e.DenialDescription));
			}
			m_items.Remove(type);
			m_keys.Remove(type);
			e.EventType = CollectionEventTypeEnum.cetItemRemoved;
			raise_ItemRemoved(this, e);
			return true;
		}

		public virtual void Clear()
		{
			if (m_keys.Count == 0)
			{
				return;
			}
			CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetClearing);
			raise_Clearing(this, e);
			if (e.AllowChange == false)
			{
				throw new global::System.Exception(String.Format(Library.LocalizedString("Collection clearing denied: {0}"), e.DenialDescription));
			}
			m_items.Clear();
			m_keys.Clear();
			e.EventType = CollectionEventTypeEnum.cetCleared;
			raise_Cleared(this, e);
		}

		public virtual bool ContainsKey(Type type)
		{
			return m_items.ContainsKey(type);
		}

		public virtual bool Contains(IMeasurement measurement)
		{
			foreach (IMeasurementCollection measurements in m_items.Values)
			{
				if (measurements.Contains(measurement))
				{
					return true;
				}
			}
			return false;
		}

		public virtual IMeasurement Find(Type type, LIString measurementName)
		{
			IMeasurementCollection measurements = this[type];
			return measurements == null ? null : measurements.Find(measurementName);
		}

		public virtual IMeasurement Find(Type type, string measurementName)
		{
			IMeasurementCollection measurements = this[type];
			return measurements == null ? null : measurements.Find(measurementName);
		}
	}

	/// <summary>
	/// The part of Measurer that the engine held: the type of data it measures and its
	/// measurements. The measuring itself is the engine's (Module1.Measure).
	/// </summary>
	public partial class Measurer
	{
		private Type m_dataType;
		private IMeasurementCollection m_measurements = new MeasurementCollection();
		private IExtendedPropertyDictionary m_extendedProperties;

		/// <summary>
		/// An engine measurer of that type of data (listed by Module1.AddMeasurers).
		/// </summary>
		internal unsafe Measurer(Type dataType)
			: this((Jaltevio_.System.Template.UnmanagedMeasurerSource*)null)
		{
			m_dataType = dataType;
		}

		public virtual Type DataType
		{
			get { return m_dataType; }
		}

		public virtual IMeasurementCollection Measurements
		{
			get { return m_measurements; }
		}

		public virtual void Measure(object data, IMeasurementsDictionary measurements)
		{
			IMeasurementCollection asked = measurements[m_dataType];
			if (asked == null)
			{
				return;
			}
			Module1.Measure(this, data, asked);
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
	}
}
