/*
 * Holds the objects of a set keyed by Key. Add(Key) takes a given key, Add() returns a Key, and
 * Capacity is a settable 64-bit count.
 */
using System;
using System.Reflection;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.ObjectSets
{
    [DefaultMember("Item")]
    public interface IObjectDictionary : IDictionary<Key, IObject>
    {
        IObjectSet ObjectSet { get; }

        void Add(Key key);

        Key Add();

        global::System.Int64 Capacity { get; set; }
    }
}
