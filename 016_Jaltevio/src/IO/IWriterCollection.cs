using Jaltevio.System.Collections;
using System.Collections.Generic;

namespace Jaltevio.IO
{
    /// <summary>
    /// Represents a collection of writers, raising the collection events on each change.
    /// </summary>
    public interface IWriterCollection : IList<IWriter>, ICollectionEvents
    {
        IWriter FindFirst(string extension, bool caseSensitive);

        void Write(string fileName, object source, ConversionOptionsEnum conversionOptions);
    }
}
