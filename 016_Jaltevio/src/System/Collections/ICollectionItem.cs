/*
 * Gives an item a settable reference, typed Object, to its collection.
 */
using System;

namespace Jaltevio.System.Collections
{
    public interface ICollectionItem
    {
        global::System.Object Collection { get; set; }
    }
}
