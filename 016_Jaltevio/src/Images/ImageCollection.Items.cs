namespace Jaltevio.Images
{
    using global::System.Collections.Generic;
    using Jaltevio.System.Collections;

    /// <summary>
    /// The list part of ImageCollection: the images are held here in their order, and each change
    /// is told through the collection's events.
    /// </summary>
    public unsafe partial class ImageCollection
    {
        private List<IImage> m_images = new List<IImage>();

        public ImageCollection()
            : this((global::Jaltevio.Interop.Template.NativeCell09*)null)
        {
        }

        public virtual int Count
        {
            get
            {
                return m_images.Count;
            }
        }

        public virtual IImage this[int index]
        {
            get
            {
                return m_images[index];
            }
            set
            {
                // The old item is read first, so a bad index throws before any event.
                IImage previousItem = m_images[index];
                // No AllowChange is consulted here, so a handler cannot deny the change. Each
                // event gets its own args object.
                raise_ItemChanging(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, previousItem));
                m_images[index] = value;
                m_dirty = true;
                raise_ItemChanged(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanged, (long)index, value, previousItem));
            }
        }

        /// <summary>
        /// An image may be held more than once: Insert does not look for it first.
        /// </summary>
        public virtual bool AllowMultipleInsertion
        {
            get
            {
                // Always true, so the same image may sit at several indexes.
                return true;
            }
        }

        public virtual void Add(IImage item)
        {
            Insert(m_images.Count, item);
        }

        public virtual void Insert(int index, IImage item)
        {
            // The index is checked by List.Insert, after ItemAdding has run.
            raise_ItemAdding(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, (long)index, item));
            m_images.Insert(index, item);
            m_dirty = true;
            raise_ItemAdded(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdded, (long)index, item));
        }

        public virtual bool Remove(IImage item)
        {
            // With repeated images only the first occurrence is removed.
            int index = m_images.IndexOf(item);
            if (index < 0)
            {
                return false;
            }
            RemoveAt(index);
            return true;
        }

        public virtual void RemoveAt(int index)
        {
            IImage item = m_images[index];
            raise_ItemRemoving(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, (long)index, item));
            m_images.RemoveAt(index);
            m_dirty = true;
            raise_ItemRemoved(this, new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoved, (long)index, item));
        }

        public virtual void Clear()
        {
            // Unlike the reader and writer collections, the clearing events are raised even when
            // the collection is empty.
            raise_Clearing(this, new CollectionEventArgs(CollectionEventTypeEnum.cetClearing));
            m_images.Clear();
            m_dirty = true;
            raise_Cleared(this, new CollectionEventArgs(CollectionEventTypeEnum.cetCleared));
        }

        public virtual bool Contains(IImage item)
        {
            return m_images.Contains(item);
        }

        public virtual int IndexOf(IImage item)
        {
            return m_images.IndexOf(item);
        }
    }
}
