/*
 * Lists device facets and finds one by generic type parameter or by a capability Type.
 */
using System;
using System.Reflection;
using Jaltevio.System;

namespace Jaltevio.System
{
    [DefaultMember("Item")]
    public interface IDeviceFacetCollection : global::System.Collections.Generic.IList<IDeviceFacet>
    {
        T Find<T>();

        IDeviceFacet Find(global::System.Type capabilityType);
    }
}
