using System;
using System.Collections.Generic;
using System.Xml;

using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// Public interface to TypeCollection.
    /// </summary>
    /// <seealso cref="TypeCollection"/>
    public interface ITypeCollection : Jaltevio.System.Collections.Generic.ICollection <Type>
    {
    }

    /// <summary>
    /// Defines the collection implementation for strong collections of type.
    /// </summary>
    /// <seealso cref="TypeCollection"/>
    public class TypeCollectionImpl : List <Type>
    {
    }

    /// <summary>
    /// Defines a strongly typed and XML serializable collection of type.
    /// </summary>
    public class TypeCollection : CollectionBase <Type, TypeCollectionImpl>, ITypeCollection
    {
        /// <summary>
        /// See Jaltevio.Library.XmlCollection.
        /// </summary>
        protected override Type ReadXmlItem(XmlReader r, out bool success)
        {
            // Success is always reported, even if the type name cannot be resolved by
            // Helper.GetType.
            success = true;
            // The type name is read from the Value attribute before ReadStartElement moves the
            // reader past the element.
            string typeName = r.GetAttribute ("Value");
            r.ReadStartElement(ItemName);
            return Helper.GetType (typeName);
        }
    }
}
