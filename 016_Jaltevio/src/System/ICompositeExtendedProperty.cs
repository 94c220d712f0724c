using System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// An extended property made of other extended properties, which it enumerates.
    /// </summary>
    public interface ICompositeExtendedProperty : IExtendedProperty, IEnumerable<IExtendedProperty>
    {
    }
}
