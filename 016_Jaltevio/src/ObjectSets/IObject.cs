/*
 * Represents one object of a set by its Key and reads and writes its attribute values by LIString
 * name; IndexerName emits the indexer as Value instead of Item.
 */
using System;
using System.Runtime.CompilerServices;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    public interface IObject
    {
        IObjectSet ObjectSet { get; }

        Key Key { get; }

        [IndexerName("Value")]
        global::System.Object this[LIString attributeName] { get; set; }
    }
}
