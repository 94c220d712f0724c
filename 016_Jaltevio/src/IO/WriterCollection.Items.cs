using System;
using System.Collections.Generic;

using Jaltevio.System.Collections;

namespace Jaltevio.IO
{
    /// <summary>
    /// The list of a writer collection: the items are held here, each change raising the
    /// collection's "ing" event (a handler may deny it by clearing AllowChange) and then its "ed"
    /// event.
    /// </summary>
    public partial class WriterCollection
    {
        private List<IWriter> m_items = new List<IWriter>();

        /// <summary>
        /// Creates an empty writer collection.
        /// </summary>
        public WriterCollection()
        {
            // The handle is made at once: subscribing to the collection's events goes through it.
            GC.KeepAlive(ProxyHandle);
        }

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual IWriter this[int index]
        {
            get
            {
                return m_items[index];
            }
            set
            {
                // The old item is read before any event, so an index out of range throws before
                // ItemChanging runs.
                IWriter previous = m_items[index];
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, previous);
                raise_ItemChanging(this, e);
                // A denial throws and leaves the list and the dirty flag as they were.
                if (e.AllowChange == false)
                {
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
                }
                m_items[index] = value;
                m_dirty = true;
                // The same args object goes to ItemChanged with only its type switched.
                e.EventType = CollectionEventTypeEnum.cetItemChanged;
                raise_ItemChanged(this, e);
            }
        }

        public virtual int IndexOf(IWriter item)
        {
            return m_items.IndexOf(item);
        }

        public virtual bool Contains(IWriter item)
        {
            return m_items.Contains(item);
        }

        public virtual void Add(IWriter item)
        {
            // Adding is an insert at Count, so it raises the same adding and added events.
            Insert(m_items.Count, item);
        }

        public virtual void Insert(int index, IWriter item)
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

        public virtual bool Remove(IWriter item)
        {
            // Only the first equal item is removed. An item not held returns false and raises no
            // event.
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
            // The item is read first, so a bad index throws before ItemRemoving runs.
            IWriter item = m_items[index];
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
            // Clearing an empty collection raises no event and leaves the dirty flag alone.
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
        /// The first writer listing the extension (given with or without its dot), or null.
        /// </summary>
        public virtual IWriter FindFirst(string extension, bool caseSensitive)
        {
            string wanted = extension.TrimStart('.');
            // The comparison is ordinal either way. Only letter case depends on caseSensitive.
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            foreach (IWriter writer in m_items)
            {
                foreach (string writerExtension in writer.Extensions)
                {
                    // A writer listing ".PNG" or "png" matches the extension "png" when case is
                    // ignored. The first writer in list order wins.
                    if (string.Equals(writerExtension.TrimStart('.'), wanted, comparison))
                    {
                        return writer;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes source with the first writer of the file's extension.
        /// </summary>
        public virtual void Write(string fileName, object source, ConversionOptionsEnum conversionOptions)
        {
            // The lookup ignores case, so "out.JPG" finds a writer listing "jpg".
            IWriter writer = FindFirst(global::System.IO.Path.GetExtension(fileName), false);
            if (writer == null)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("No writer found for {0}"), fileName));
            }
            writer.Write(fileName, source, conversionOptions);
        }
    }
}
