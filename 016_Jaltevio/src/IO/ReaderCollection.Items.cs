using System;
using System.Collections.Generic;

using Jaltevio.System.Collections;

namespace Jaltevio.IO
{
    /// <summary>
    /// The list of a reader collection: the items are held here, each change raising the
    /// collection's "ing" event (a handler may deny it by clearing AllowChange) and then its "ed"
    /// event.
    /// </summary>
    public partial class ReaderCollection
    {
        private List<IReader> m_items = new List<IReader>();

        /// <summary>
        /// Creates an empty reader collection.
        /// </summary>
        public ReaderCollection()
        {
            // The handle is made at once: subscribing to the collection's events goes through it.
            GC.KeepAlive(ProxyHandle);
        }

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual IReader this[int index]
        {
            get
            {
                return m_items[index];
            }
            set
            {
                // The old item is read before any event, so an index out of range throws before
                // ItemChanging runs. Handlers also get the item being replaced.
                IReader previous = m_items[index];
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, previous);
                raise_ItemChanging(this, e);
                // A denial throws and leaves the list and the dirty flag as they were.
                if (e.AllowChange == false)
                {
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
                }
                m_items[index] = value;
                m_dirty = true;
                // The same args object goes to ItemChanged with only its type switched, so
                // handlers of both events see one instance.
                e.EventType = CollectionEventTypeEnum.cetItemChanged;
                raise_ItemChanged(this, e);
            }
        }

        public virtual int IndexOf(IReader item)
        {
            return m_items.IndexOf(item);
        }

        public virtual bool Contains(IReader item)
        {
            return m_items.Contains(item);
        }

        public virtual void Add(IReader item)
        {
            // Adding is an insert at Count, so it raises the same adding and added events.
            Insert(m_items.Count, item);
        }

        public virtual void Insert(int index, IReader item)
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

        public virtual bool Remove(IReader item)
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
            IReader item = m_items[index];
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
        /// The first reader listing the file's extension, or null.
        /// </summary>
        private IReader FindFirst(string fileName)
        {
            // Dots are trimmed on both sides and case is ignored. A reader listing ".TIF" matches
            // "scan.tif", and the first such reader in list order wins.
            string extension = global::System.IO.Path.GetExtension(fileName).TrimStart('.');
            foreach (IReader reader in m_items)
            {
                foreach (string readerExtension in reader.Extensions)
                {
                    if (string.Equals(readerExtension.TrimStart('.'), extension, StringComparison.OrdinalIgnoreCase))
                    {
                        return reader;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A file can be read when it exists and a reader lists its extension; otherwise exception
        /// tells why.
        /// </summary>
        public virtual bool CanRead(string fileName, ref ConversionOptionsEnum conversionOptions, out Jaltevio.System.IException exception)
        {
            // On success exception is null. conversionOptions comes back unchanged.
            exception = null;
            // The reader is looked for before the file, so an unknown extension is reported even
            // when the file is also missing.
            if (FindFirst(fileName) == null)
            {
                exception = new Jaltevio.System.Exception(String.Format(Library.LocalizedString("No reader found for {0}"), fileName));
                return false;
            }
            if (!global::System.IO.File.Exists(fileName))
            {
                exception = new Jaltevio.System.Exception(String.Format(Library.LocalizedString("File {0} not found"), fileName));
                return false;
            }
            return true;
        }

        private IReader Reader(string fileName)
        {
            IReader reader = FindFirst(fileName);
            if (reader == null)
            {
                // Unlike FindFirst, this never returns null, so Read always has a reader or
                // throws.
                throw new global::System.Exception(String.Format(Library.LocalizedString("No reader found for {0}"), fileName));
            }
            return reader;
        }

        /// <summary>
        /// Reads the file with the first reader of its extension.
        /// </summary>
        public virtual object Read(string fileName, ConversionOptionsEnum conversionOptions)
        {
            return Reader(fileName).Read(fileName, conversionOptions);
        }

        public virtual void Read(string fileName, object target, ConversionOptionsEnum conversionOptions)
        {
            Reader(fileName).Read(fileName, target, conversionOptions);
        }
    }
}
