using System;
using System.Collections.Generic;

using Jaltevio.System;
using Jaltevio.System.Collections;

namespace Jaltevio.Measurements
{
    /// <summary>
    /// The list of a measurement collection that the engine held: the items are held here, each change
    /// raising the collection's "ing" event (a handler may deny it by clearing AllowChange) and
    /// then its "ed" event.
    /// </summary>
    public partial class MeasurementCollection
    {
        private List<IMeasurement> m_items = new List<IMeasurement>();

        /// <summary>
        /// Creates an empty measurement collection.
        /// </summary>
        public unsafe MeasurementCollection()
            : this((Jaltevio.System.Template.NativeCollectionHandle*)null)
        {
        }

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual IMeasurement this[int index]
        {
            get
            {
                return m_items[index];
            }
            set
            {
                // The previous item is read first, so a bad index throws before any event is
                // raised.
                IMeasurement previous = m_items[index];
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, previous);
                raise_ItemChanging(this, e);
                // A denial throws and leaves the list unchanged. Otherwise the same arguments,
                // retyped, go to ItemChanged, so both events see the same index and items.
                if (e.AllowChange == false)
                {
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
                }
                m_items[index] = value;
                // m_dirty is set only after a change is made, never on a denied one.
                m_dirty = true;
                e.EventType = CollectionEventTypeEnum.cetItemChanged;
                raise_ItemChanged(this, e);
            }
        }

        public virtual int IndexOf(IMeasurement item)
        {
            return m_items.IndexOf(item);
        }

        public virtual bool Contains(IMeasurement item)
        {
            return m_items.Contains(item);
        }

        public virtual void Add(IMeasurement item)
        {
            // Adding is inserting at Count, so the adding events carry index Count.
            Insert(m_items.Count, item);
        }

        public virtual void Insert(int index, IMeasurement item)
        {
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, (long)index, item);
            raise_ItemAdding(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item insertion denied: {0}"), e.DenialDescription));
            }
            m_items.Insert(index, item);
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetItemAdded;
            raise_ItemAdded(this, e);
        }

        public virtual bool Remove(IMeasurement item)
        {
            // Only the first equal item is removed. An absent item returns false with no event.
            int index = m_items.IndexOf(item);
            if (index < 0)
            {
                return false;
            }
            RemoveAt(index);
            return true;
        }

        public virtual void RemoveAt(int index)
        {
            IMeasurement item = m_items[index];
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, (long)index, item);
            raise_ItemRemoving(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item removal denied: {0}"), e.DenialDescription));
            }
            m_items.RemoveAt(index);
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetItemRemoved;
            raise_ItemRemoved(this, e);
        }

        public virtual void Clear()
        {
            // An empty list returns without raising Clearing or Cleared.
            if (m_items.Count == 0)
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
            m_dirty = true;
            e.EventType = CollectionEventTypeEnum.cetCleared;
            raise_Cleared(this, e);
        }

        /// <summary>
        /// The measurement of that name (its raw, unlocalized value), else the one the engine knows
        /// under that name (Module1.IsMeasurementNamed), or null.
        /// </summary>
        public virtual IMeasurement Find(string measurementName)
        {
            // An exact name match anywhere wins over an earlier item matched only by
            // Module1.IsMeasurementNamed.
            foreach (IMeasurement measurement in m_items)
            {
                if (measurement.Name == measurementName)
                {
                    return measurement;
                }
            }
            foreach (IMeasurement measurement in m_items)
            {
                // Items without a name are skipped in this pass.
                if (measurement.Name != null && Module1.IsMeasurementNamed(measurement.Name.Value, measurementName))
                {
                    return measurement;
                }
            }
            return null;
        }

        public virtual IMeasurement Find(LIString measurementName)
        {
            // A null name finds nothing.
            return measurementName == null ? null : Find(measurementName.Value);
        }
    }
}
