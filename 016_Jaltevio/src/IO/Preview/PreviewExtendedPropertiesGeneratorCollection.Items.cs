using System;
using System.Collections.Generic;

using Jaltevio.System;
using Jaltevio.System.Collections;

namespace Jaltevio.IO.Preview
{
    /// <summary>
    /// The list of a preview extended properties generator collection: the items are held here, each change raising the
    /// collection's "ing" event (a handler may deny it by clearing AllowChange) and then its "ed"
    /// event.
    /// </summary>
    public partial class PreviewExtendedPropertiesGeneratorCollection
    {
        private List<IPreviewExtendedPropertiesGenerator> m_items = new List<IPreviewExtendedPropertiesGenerator>();

        /// <summary>
        /// Creates an empty preview extended properties generator collection.
        /// </summary>
        public PreviewExtendedPropertiesGeneratorCollection()
        {
            // The handle is made at once: subscribing to the collection's events goes through it.
            GC.KeepAlive(ProxyHandle);
        }

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual IPreviewExtendedPropertiesGenerator this[int index]
        {
            get
            {
                return m_items[index];
            }
            set
            {
                IPreviewExtendedPropertiesGenerator previous = m_items[index];
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, (long)index, value, previous);
                raise_ItemChanging(this, e);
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

        public virtual int IndexOf(IPreviewExtendedPropertiesGenerator item)
        {
            return m_items.IndexOf(item);
        }

        public virtual bool Contains(IPreviewExtendedPropertiesGenerator item)
        {
            return m_items.Contains(item);
        }

        public virtual void Add(IPreviewExtendedPropertiesGenerator item)
        {
            Insert(m_items.Count, item);
        }

        public virtual void Insert(int index, IPreviewExtendedPropertiesGenerator item)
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

        public virtual bool Remove(IPreviewExtendedPropertiesGenerator item)
        {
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
            IPreviewExtendedPropertiesGenerator item = m_items[index];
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
        /// Returns the generators whose extensions hold the given one (with or without its dot,
        /// in any case); unless exactMatch, those whose extensions hold "*" too.
        /// </summary>
        public virtual IPreviewExtendedPropertiesGeneratorCollection Find(string extension, bool exactMatch)
        {
            PreviewExtendedPropertiesGeneratorCollection found = new PreviewExtendedPropertiesGeneratorCollection();
            foreach (IPreviewExtendedPropertiesGenerator generator in m_items)
            {
                if (PreviewGeneratorExtensions.Handles(generator as IPreviewGenerator, extension, exactMatch))
                {
                    found.Add(generator);
                }
            }
            return found;
        }

        /// <summary>
        /// Each generator of the file's extension adds the properties it makes among those named.
        /// </summary>
        public virtual void PreviewExtendedProperties(string fileName, ILIStringCollection propertyNames, IExtendedPropertyDictionary properties)
        {
            foreach (IPreviewExtendedPropertiesGenerator generator in Find(global::System.IO.Path.GetExtension(fileName), false))
            {
                generator.PreviewExtendedProperties(fileName, propertyNames, properties);
            }
        }

        /// <summary>
        /// Each generator of the file's extension adds the names of the properties it makes.
        /// </summary>
        public virtual void PreviewExtendedPropertyNames(string fileName, ILIStringCollection names)
        {
            foreach (IPreviewExtendedPropertiesGenerator generator in Find(global::System.IO.Path.GetExtension(fileName), false))
            {
                IPreviewGenerator previewGenerator = generator as IPreviewGenerator;
                if (previewGenerator != null)
                {
                    previewGenerator.PreviewNames(fileName, names);
                }
            }
        }
    }
}
