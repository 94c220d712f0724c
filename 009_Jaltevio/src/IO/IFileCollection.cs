using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.IO
{
    /// <summary>
    /// Represents a collection of files, raising the collection events on each change.
    /// </summary>
    public interface IFileCollection : ICollection<File>, ICollectionEvents
    {
    }
}
