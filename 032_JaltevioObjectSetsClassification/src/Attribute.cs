/*
 * Names an object-set attribute, either top-level or as a sub-attribute of a parent, and resolves
 * that name against a concrete object set when its values are needed.
 */
using System;
using Jaltevio;
using Jaltevio.System;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.Measurements;

namespace Jaltevio.ObjectSets.Classification
{
  internal class Attribute
  {
    internal LIString Name;
    internal Attribute Parent;
    internal AttributeCollection SubAttributes = new AttributeCollection();

    internal Attribute (LIString name, Attribute parent)
    {
      Name = name;
      Parent = parent;
    }

    internal Attribute (LIString name)
      : this (name, null)
    {
    }

    /// <summary>
    /// A sub-attribute is found through its parent's name first, so the parent must exist in the
    /// object set; a top-level attribute is found by its own name.
    /// </summary>
    internal IAttribute GetAttribute (IObjectSet os)
    { 
      if (Parent != null)
      {
        return os.Attributes[Parent.Name].SubAttributes[Name];
      }
      else
      {
        return os.Attributes[Name];
      }
    }

    public override string ToString ()
    {
      return Name.LocalizedString;
    }

    public override bool Equals (object obj)
    {
      return (obj is Attribute && (obj as Attribute).Name == Name);
    }

    public override int GetHashCode ()
    {
      return base.GetHashCode ();
    }
  }
}
