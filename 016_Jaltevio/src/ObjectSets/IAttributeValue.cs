/*
 * Pairs an attribute with one object's Key, so together they locate a single value.
 */
using System;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
    public interface IAttributeValue
    {
        IAttribute Attribute { get; }

        Key Key { get; }
    }
}
