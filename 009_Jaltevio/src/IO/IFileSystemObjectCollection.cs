using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.IO
{
    /// <summary>
    /// Represents a collection of files and folders, raising the collection events on each change.
    /// </summary>
    public interface IFileSystemObjectCollection : ICollection<FileSystemObject>, ICollectionEvents
    {
    }
}
