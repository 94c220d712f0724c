/*
 * Lists object Keys and names the object set that owns the list as Owner.
 */
using System.Reflection;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    [DefaultMember("Item")]
    public interface IKeyCollection : global::System.Collections.Generic.IList<Key>
    {
        IObjectSet Owner { get; }
    }
}
