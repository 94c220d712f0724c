/*
 * Represents an object set: an objects dictionary, an attributes dictionary, a Keys array, a value
 * indexer by attribute name and Key emitted as Value, file Read and Write, and Compact.
 */
using System;
using System.Runtime.CompilerServices;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    public interface IObjectSet
    {
        IObjectDictionary Objects { get; }

        IAttributeDictionary Attributes { get; }

        Key[] Keys { get; }

        [IndexerName("Value")]
        global::System.Object this[LIString attributeName, Key key] { get; set; }

        void Read(global::System.String fileName);

        void Write(global::System.String fileName);

        void Compact();
    }
}
