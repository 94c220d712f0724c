using System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// A list of extended properties.
    /// </summary>
    public interface IExtendedPropertyCollection : IList<IExtendedProperty>
    {
    }
}
