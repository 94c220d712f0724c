using System;
using System.Collections.Generic;
using Jaltevio.System;
using Jaltevio.System.Collections;

namespace Jaltevio.ObjectSets
{
  /// <summary>
  /// The dictionary part of AttributeDictionary: the attributes of an object set, in the order
  /// they were added. Names are matched with or without case as Globals.CaseSensitiveAttributes
  /// says.
  /// </summary>
  internal partial class AttributeDictionary
  {
    private List<LIString> m_names = new List<LIString>();
    private bool m_disableEvents;

    internal unsafe AttributeDictionary(IObjectSet objectSet)
      : this((Jaltevio_.System.Template.yj*)null)
    {
      m_objectSet = objectSet;
    }

    public virtual IObjectSet ObjectSet
    {
      get
      {
        return m_objectSet;
      }
    }

    public virtual int Count
    {
      get
      {
        return m_names.Count;
      }
    }

    public virtual LIString[] Keys
    {
      get
      {
        return m_names.ToArray();
      }
    }

    /// <summary>
    /// The attribute of that name, or null.
    /// </summary>
    public virtual IAttribute this[LIString name]
    {
      get
      {
        LIString key = FindName(name.Value);
        return (object)key == null ? null : m_attributes[key];
      }
      set
      {
        LIString key = FindName(name.Value);
        if ((object)key != null)
        {
          Remove(key);
        }
        Add(name, value);
      }
    }

    /// <summary>
    /// The attribute of that name, or null; "Key", when the set has no attribute of that name, is
    /// one of each object's key (not one of the set's attributes).
    /// </summary>
    public virtual IAttribute this[string name]
    {
      get
      {
        LIString key = FindName(name);
        if ((object)key == null && name == "Key")
        {
          Attribute keys = Attribute.Create(new LIString(name, false), typeof(long), m_objectSet, null);
          foreach (Key objectKey in m_objectSet.Keys)
            keys[objectKey] = objectKey.Value;
          return keys;
        }
        return (object)key == null ? null : m_attributes[key];
      }
    }

    /// <summary>
    /// Adds the attribute under name; a name already there throws.
    /// </summary>
    public virtual void Add(LIString name, IAttribute value)
    {
      if ((object)FindName(name.Value) != null)
      {
        throw new global::System.Exception(string.Format(Library.LocalizedString("Attribute '{0}' already exists"), name.Value));
      }
      long index = m_names.Count;
      Raise(CollectionEventTypeEnum.cetItemAdding, index, value);
      m_attributes.Add(name, value);
      m_names.Add(name);
      Raise(CollectionEventTypeEnum.cetItemAdded, index, value);
    }

    public virtual IAttribute Add(IAttribute attribute)
    {
      Add(attribute.Name, attribute);
      return attribute;
    }

    /// <summary>
    /// Adds a new attribute of that data type and name to the object set.
    /// </summary>
    public virtual IAttribute Add(Type type, LIString name)
    {
      return Add(Attribute.Create(name, type, m_objectSet, this));
    }

    public virtual IAttribute Add(Type type, string name)
    {
      return Add(type, new LIString(name, false));
    }

    public virtual bool Remove(LIString name)
    {
      LIString key = FindName(name.Value);
      if ((object)key == null)
      {
        return false;
      }
      IAttribute attribute = m_attributes[key];
      long index = m_names.IndexOf(key);
      Raise(CollectionEventTypeEnum.cetItemRemoving, index, attribute);
      m_attributes.Remove(key);
      m_names.Remove(key);
      Raise(CollectionEventTypeEnum.cetItemRemoved, index, attribute);
      return true;
    }

    public virtual void Clear()
    {
      if (!m_disableEvents)
      {
        raise_Clearing(this, new CollectionEventArgs(CollectionEventTypeEnum.cetClearing));
      }
      m_attributes.Clear();
      m_names.Clear();
      if (!m_disableEvents)
      {
        raise_Cleared(this, new CollectionEventArgs(CollectionEventTypeEnum.cetCleared));
      }
    }

    public virtual bool ContainsKey(LIString name)
    {
      return (object)FindName(name.Value) != null;
    }

    public virtual bool Contains(LIString name)
    {
      return ContainsKey(name);
    }

    public virtual bool Contains(string name)
    {
      return (object)FindName(name) != null;
    }

    public virtual bool DisableEvents
    {
      get
      {
        return m_disableEvents;
      }
      set
      {
        m_disableEvents = value;
      }
    }

    internal IAttribute GetItem(int index)
    {
      return m_attributes[m_names[index]];
    }

    internal int IndexOf(IAttribute item)
    {
      for (int index = 0; index < m_names.Count; index++)
      {
        if (m_attributes[m_names[index]] == item)
        {
          return index;
        }
      }
      return -1;
    }

    /// <summary>
    /// The name held that matches name, with or without case as the program says.
    /// </summary>
    private LIString FindName(string name)
    {
      StringComparison comparison = Globals.CaseSensitiveAttributes ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
      foreach (LIString key in m_names)
      {
        if (string.Equals(key.Value, name, comparison))
        {
          return key;
        }
      }
      return null;
    }

    private void Raise(CollectionEventTypeEnum eventType, long index, IAttribute attribute)
    {
      if (m_disableEvents)
      {
        return;
      }
      CollectionEventArgs e = new CollectionEventArgs(eventType, index, attribute);
      switch (eventType)
      {
        case CollectionEventTypeEnum.cetItemAdding:
          raise_ItemAdding(this, e);
          break;
        case CollectionEventTypeEnum.cetItemAdded:
          raise_ItemAdded(this, e);
          break;
        case CollectionEventTypeEnum.cetItemRemoving:
          raise_ItemRemoving(this, e);
          break;
        case CollectionEventTypeEnum.cetItemRemoved:
          raise_ItemRemoved(this, e);
          break;
      }
    }
  }
}
