using System;
using System.Collections.Generic;

using Jaltevio.System;
using Jaltevio.System.Collections;

namespace Jaltevio.Measurements
{
    /// <summary>
    /// The list of a measurer collection that the engine held: the items are held here, each change
    /// raising the collection's "ing" event (a handler may deny it by clearing AllowChange) and
    /// then its "ed" event.
    /// </summary>
    public partial class MeasurerCollection
    {
        private List<IMeasurer> m_items = new List<IMeasurer>();

        /// <summary>
        /// Creates an empty measurer collection.
        /// </summary>
        public unsafe MeasurerCollection()
            : this((Jaltevio_.System.Template.UnmanagedMeasurer*)null)
        {
        }

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual IMeasurer this[int index]
        {
            get
            {
                return m_items[index];
            }
            set
            {
                // Reading the previous item first makes a bad index throw before ItemChanging.
                IMeasurer previous = m_items[index];
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, previous);
                raise_ItemChanging(this, e);
                // A denied change throws with the handler's DenialDescription and stores nothing.
                // Otherwise the same arguments, retyped, go to ItemChanged.
                if (e.AllowChange == false)
                {
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
                }
                m_items[index] = value;
                m_dirty = true;
                e.EventType = CollectionEventTypeEnum.cetItemChanged;
                raise_ItemChanged(this, e);
            }
        }

        public virtual int IndexOf(IMeasurer item)
        {
            return m_items.IndexOf(item);
        }

        public virtual bool Contains(IMeasurer item)
        {
            return m_items.Contains(item);
        }

        public virtual void Add(IMeasurer item)
        {
            // Add goes through Insert at Count and raises the same adding events.
            Insert(m_items.Count, item);
        }

        public virtual void Insert(int index, IMeasurer item)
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

        public virtual bool Remove(IMeasurer item)
        {
            // Removes the first equal item only. Returns false with no events when the item is
            // absent.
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
            IMeasurer item = m_items[index];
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
            // Nothing to clear raises no events.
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
        /// Each measurer of the data's type (for an attribute, the type of its values, or a type of
        /// value that it may hold, as lines and rectangles in an attribute of 2D shapes) measures it
        /// into measurements.
        /// </summary>
        public virtual void Measure(object data, IMeasurementsDictionary measurements)
        {
            // Null when the data is not an attribute; then only the instance test applies.
            Jaltevio.ObjectSets.IAttribute attribute = data as Jaltevio.ObjectSets.IAttribute;
            foreach (IMeasurer measurer in m_items)
            {
                // A measurer with no DataType is skipped. Otherwise it measures data of its type,
                // or an attribute whose value type is its type, a base of it or derived from it.
                // Each measurer runs at most once, in list order, and is given the attribute
                // itself.
                if (measurer.DataType != null && (measurer.DataType.IsInstanceOfType(data) ||
                    (attribute != null && attribute.DataType != null && (measurer.DataType.IsAssignableFrom(attribute.DataType) || attribute.DataType.IsAssignableFrom(measurer.DataType)))))
                {
                    measurer.Measure(data, measurements);
                }
            }
        }
    }
}
