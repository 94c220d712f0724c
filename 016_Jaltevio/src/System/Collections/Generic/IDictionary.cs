/*
 * Declares a dictionary that does not derive from the .NET one. Keys is an array, Values an IList,
 * Count an int, and Remove and ContainsKey return Booleans marshalled as single bytes.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System.Collections.Generic
{
    public interface IDictionary<K, V>
    {
        global::System.Int32 Count { get; }

        V this[K key] { get; set; }

        K[] Keys { get; }

        global::System.Collections.Generic.IList<V> Values { get; }

        void Add(K key, V value);

        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean Remove(K key);

        void Clear();

        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean ContainsKey(K key);
    }
}
