using System.Collections.Generic;
using Jaltevio.System.Collections;

namespace Jaltevio.Windows
{
    /// <summary>
    /// Represents a collection of windows, raising the collection events on each change.
    /// </summary>
    public interface IWindowCollection : IList<IWindow>, ICollectionEvents
    {
    }
}
