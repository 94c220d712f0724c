/*
 * Keeps an ordered list of attributes alongside a name-keyed dictionary that also indexes each
 * added attribute's sub-attributes, so lookups by name find both levels. Add, Remove and Clear
 * keep the list and the dictionary in step. XML reading and writing store only names, and reading
 * resolves those names against a collection of attributes that already exists.
 */
using System;
using System.Collections.Generic;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using System.Xml;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.Measurements;

namespace Jaltevio.ObjectSets.Classification
{
  internal class AttributeCollection : StrongCollection<Attribute>
  {
    /// <summary>
    /// Holds top-level names and their sub-attribute names, while the base list holds only the
    /// top-level items.
    /// </summary>
    private global::System.Collections.Generic.Dictionary<LIString, Attribute> m_dictionary = new global::System.Collections.Generic.Dictionary<LIString, Attribute>();
    /// <summary>
    /// Reused buffer for XML: WriteXml refills it from the list, and ReadXml loads into it.
    /// </summary>
    private LIStringCollection m_names = new LIStringCollection();

    public AttributeCollection ()
      : base ()
    {
      m_names.ItemName = "Attribute";
      m_names.ItemsName = "Attributes";
    }

    /// <summary>
    /// Adding a name already present is ignored, but a sub-attribute whose name is already a key
    /// makes the call throw before anything is added.
    /// </summary>
    public override void Add (Attribute item)
    {
      if (Contains (item.Name))
      {
        return;
      }
      // Entries are collected first so that a clash found midway leaves both the list and the
      // dictionary unchanged.
      global::System.Collections.Generic.Dictionary<LIString, Attribute> entries = new global::System.Collections.Generic.Dictionary<LIString, Attribute> ();
      entries.Add (item.Name, item);

      foreach (Attribute subAttribute in item.SubAttributes)
      {
        if (m_dictionary.ContainsKey (subAttribute.Name))
        {
          throw new ArgumentException ("An attribute with the same name has already been added.");
        }
        entries.Add (subAttribute.Name, subAttribute);
      }

      base.Add (item);
      foreach (KeyValuePair<LIString, Attribute> entry in entries)
      {
        m_dictionary.Add (entry.Key, entry.Value);
      }
    }

    public override bool Remove (Attribute item)
    {
      if (!Contains (item.Name))
      {
        return false;
      }

      // Sub-attribute keys are dropped along with the parent's key, undoing what Add inserted.
      m_dictionary.Remove (item.Name);
      foreach (Attribute subAttribute in item.SubAttributes)
      {
        m_dictionary.Remove (subAttribute.Name);
      }

      return (base.Remove (item));
    }

    public override void RemoveAt (int index)
    {
      Remove (this[index]);
    }

    public override void Clear ()
    {
      base.Clear ();

      m_dictionary.Clear ();
    }

    public Attribute this[LIString name]
    {
      get
      {
        return m_dictionary[name];
      }
    }

    public bool Contains (LIString name)
    {
      return m_dictionary.ContainsKey (name);
    }

    public ILIStringCollection ToLIStringCollection ()
    {
      LIStringCollection result = new LIStringCollection ();
      foreach (Attribute item in this)
      {
        result.Add (item.Name);
      }
      return result;
    }

    public void ReadXml (XmlReader r, AttributeCollection availableAttributes)
    {
      m_names.ReadXml (r);
      // Names not present in availableAttributes are skipped silently; found ones go through Add,
      // so duplicates are ignored.
      foreach (LIString name in m_names)
      {
        if (availableAttributes.Contains (name))
        {
          Add (availableAttributes[name]);
        }
      }
    }

    public override void WriteXml (XmlWriter w)
    {
      m_names.Clear();
      foreach (Attribute att in this)
      {
        m_names.Add(att.Name);
      }
      m_names.WriteXml (w);
    }
  }
}
