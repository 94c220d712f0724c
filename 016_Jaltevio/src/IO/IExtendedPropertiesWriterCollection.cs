using Jaltevio.System.Collections;
using System.Collections.Generic;

namespace Jaltevio.IO
{
    /// <summary>
    /// Represents a collection of extended properties writers, raising the collection events on each change.
    /// </summary>
    public interface IExtendedPropertiesWriterCollection : IList<IExtendedPropertiesWriter>, ICollectionEvents
    {
    }
}
