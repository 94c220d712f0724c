using System.Reflection;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.ObjectSets
{
    /// <summary>
    /// Collection of object sets.
    /// </summary>
    [DefaultMember("Item")]
    public interface IObjectSetCollection : ICollection<IObjectSet>
    {
    }
}
