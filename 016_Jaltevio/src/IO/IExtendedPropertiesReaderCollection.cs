using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.IO
{
    /// <summary>
    /// Represents a collection of extended properties readers, raising the collection events on each change.
    /// </summary>
    public interface IExtendedPropertiesReaderCollection : ICollection<IExtendedPropertiesReader>, ICollectionEvents
    {
    }
}
