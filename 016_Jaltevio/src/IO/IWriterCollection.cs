using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.IO
{
    /// <summary>
    /// Represents a collection of writers, raising the collection events on each change.
    /// </summary>
    public interface IWriterCollection : ICollection<IWriter>, ICollectionEvents
    {
    }
}
