using Jaltevio.System.Collections;
using System.Collections.Generic;

namespace Jaltevio.IO
{
    /// <summary>
    /// Represents a collection of readers, raising the collection events on each change.
    /// </summary>
    public interface IReaderCollection : IList<IReader>, ICollectionEvents
    {
        bool CanRead(string fileName, ref ConversionOptionsEnum conversionOptions, out Jaltevio.System.IException exception);

        object Read(string fileName, ConversionOptionsEnum conversionOptions);

        void Read(string fileName, object target, ConversionOptionsEnum conversionOptions);
    }
}
