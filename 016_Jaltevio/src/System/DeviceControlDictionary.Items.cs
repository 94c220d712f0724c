using System;
using System.Collections.Generic;

using Jaltevio.System.Collections;

namespace Jaltevio.System
{
    /// <summary>
    /// The controls of a device, in the order they were added and keyed by their names: each
    /// change raises the dictionary's "ing" event (a handler may deny it by clearing AllowChange)
    /// and then its "ed" event; a change of a control's value or state is passed on by the
    /// dictionary's PropertyChanging and PropertyChanged, the control as ForwardedArgsSender.
    /// </summary>
    public partial class DeviceControlDictionary
    {
        /// <summary>
        /// Controls stay in the order they were added. Every lookup by name scans this list,
        /// matching each control's own Name.
        /// </summary>
        private List<IDeviceControl> m_items = new List<IDeviceControl>();
        private ExtendedPropertyDictionary m_extendedProperties;

        /// <summary>
        /// Creates an empty dictionary.
        /// </summary>
        public DeviceControlDictionary()
        {
            m_values = new ValuesCollection(this);
            // The handle is made at once: subscribing to the dictionary's events goes through it.
            GC.KeepAlive(ProxyHandle);
        }

        public virtual int Count
        {
            get { return m_items.Count; }
        }

        public virtual LIString[] Keys
        {
            // Builds a new array on every call, so changing it leaves the dictionary untouched.
            get { return m_items.ConvertAll(c => c.Name).ToArray(); }
        }

        /// <summary>
        /// The control of the name given; setting it replaces the control of that name, or adds it.
        /// </summary>
        public virtual IDeviceControl this[LIString key]
        {
            get
            {
                int index = IndexOfKey(key);
                if (index < 0)
                {
                    // A missing name throws rather than returning null.
                    throw new KeyNotFoundException(string.Format(Library.LocalizedString("DeviceControl '{0}' not found"), key));
                }
                return m_items[index];
            }
            set
            {
                int index = IndexOfKey(key);
                if (index < 0)
                {
                    // An unknown key goes through Add, so the adding events are raised, not the
                    // changing ones.
                    Add(key, value);
                    return;
                }
                IDeviceControl previous = m_items[index];
                // Here the args carry the key, not a position.
                CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemChanging, key, value, previous);
                raise_ItemChanging(this, e);
                if (e.AllowChange == false)
                {
                    // A denied change throws before anything is touched, so the old control stays
                    // and is still watched.
                    throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item modification denied: {0}"), e.DenialDescription));
                }
                // The replaced control is unwatched first, so it no longer forwards its property
                // events. Lookups match each control's own Name, so a value whose Name differs
                // from key is found afterwards under that Name.
                Unwatch(previous);
                m_items[index] = value;
                Watch(value);
                e.EventType = CollectionEventTypeEnum.cetItemChanged;
                raise_ItemChanged(this, e);
            }
        }

        public virtual IDeviceControl this[int index]
        {
            get { return m_items[index]; }
        }

        public virtual IDeviceControl this[string name]
        {
            get { return this[new LIString(name, false)]; }
        }

        public virtual bool ContainsKey(LIString key)
        {
            return IndexOfKey(key) >= 0;
        }

        /// <summary>
        /// Adds a control under the key given; a key already present is an error.
        /// </summary>
        public virtual void Add(LIString key, IDeviceControl value)
        {
            // Duplicates are refused before the adding event, so handlers never see them.
            if (IndexOfKey(key) >= 0)
            {
                throw new ArgumentException(string.Format(Library.LocalizedString("DeviceControl '{0}' already exists"), key));
            }
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemAdding, key, value);
            raise_ItemAdding(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item insertion denied: {0}"), e.DenialDescription));
            }
            // Only the value is stored. The key serves the duplicate check and the events, and the
            // control is found later by its own Name.
            m_items.Add(value);
            Watch(value);
            e.EventType = CollectionEventTypeEnum.cetItemAdded;
            raise_ItemAdded(this, e);
        }

        public virtual void Add(IDeviceControl value)
        {
            // A null value throws here on reading its Name.
            Add(value.Name, value);
        }

        public virtual bool Remove(LIString key)
        {
            int index = IndexOfKey(key);
            if (index < 0)
            {
                return false;
            }
            IDeviceControl item = m_items[index];
            CollectionEventArgs e = new CollectionEventArgs(CollectionEventTypeEnum.cetItemRemoving, key, item);
            raise_ItemRemoving(this, e);
            if (e.AllowChange == false)
            {
                throw new global::System.Exception(String.Format(Library.LocalizedString("Collection item removal denied: {0}"), e.DenialDescription));
            }
            m_items.RemoveAt(index);
            // The control is unwatched only once it is out of the list. A denied removal leaves it
            // watched.
            Unwatch(item);
            e.EventType = CollectionEventTypeEnum.cetItemRemoved;
            raise_ItemRemoved(this, e);
            return true;
        }

        public virtual void Remove(IDeviceControl value)
        {
            // Removes only when this very control is held, and then by its name.
            if (IndexOf(value) >= 0)
            {
                Remove(value.Name);
            }
        }

        public virtual void Clear()
        {
            // An empty dictionary returns without raising any event.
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
            // Every control is unwatched before the list is emptied, so none keeps forwarding to
            // this dictionary.
            m_items.ForEach(Unwatch);
            m_items.Clear();
            e.EventType = CollectionEventTypeEnum.cetCleared;
            raise_Cleared(this, e);
        }

        public virtual IExtendedPropertyDictionary ExtendedProperties
        {
            get
            {
                // Made on first use. ExtendedPropertyExists reads the field directly, so asking
                // does not create it.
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

        public virtual object Clone()
        {
            return Clone(true);
        }

        /// <summary>
        /// A dictionary of the same names; with cloneItems the controls are copies, otherwise the
        /// same controls.
        /// </summary>
        public virtual object Clone(bool cloneItems)
        {
            // The clone is filled through Add, so it watches its controls. Without cloneItems the
            // same controls then forward their changes to both dictionaries.
            DeviceControlDictionary clone = new DeviceControlDictionary();
            clone.m_itemsName = m_itemsName;
            clone.m_itemName = m_itemName;
            clone.m_keyName = m_keyName;
            clone.m_writeReadOnlyControls = m_writeReadOnlyControls;
            foreach (IDeviceControl control in m_items)
            {
                // With cloneItems every control must implement ICloneable, or the cast throws
                // partway through the copy.
                clone.Add(cloneItems ? (IDeviceControl)((global::System.ICloneable)control).Clone() : control);
            }
            return clone;
        }

        internal IDeviceControl GetItem(int index)
        {
            return m_items[index];
        }

        internal int IndexOf(IDeviceControl item)
        {
            return m_items.IndexOf(item);
        }

        private int IndexOfKey(LIString key)
        {
            // The static Equals is null-safe: a null key matches the first control whose Name is
            // null.
            return m_items.FindIndex(c => Equals(c.Name, key));
        }

        private void Watch(IDeviceControl control)
        {
            // A control without IPropertyChangeEvents is still held, but its changes are not
            // passed on.
            IPropertyChangeEvents events = control as IPropertyChangeEvents;
            if (events != null)
            {
                events.PropertyChanging += OnControlPropertyChanging;
                events.PropertyChanged += OnControlPropertyChanged;
            }
        }

        private void Unwatch(IDeviceControl control)
        {
            IPropertyChangeEvents events = control as IPropertyChangeEvents;
            if (events != null)
            {
                events.PropertyChanging -= OnControlPropertyChanging;
                events.PropertyChanged -= OnControlPropertyChanged;
            }
        }

        private void OnControlPropertyChanging(object sender, IPropertyChangingEventArgs e)
        {
            PropertyChangingEventArgs forwarded = new PropertyChangingEventArgs("Item", e, sender);
            raise_PropertyChanging(this, forwarded);
            // A denial by the dictionary's handlers is copied back into the control's own args, so
            // the control sees the refusal and its reason.
            if (forwarded.AllowChange == false)
            {
                e.AllowChange = false;
                e.DenialDescription = forwarded.DenialDescription;
            }
        }

        private void OnControlPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs("Item", e, sender));
        }
    }
}
