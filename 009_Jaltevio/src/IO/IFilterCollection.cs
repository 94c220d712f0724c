using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.IO
{
    /// <summary>
    /// Represents a collection of file filters, raising the collection events on each change.
    /// </summary>
    public interface IFilterCollection : ICollection<IFilter>, ICollectionEvents
    {
    }
}
