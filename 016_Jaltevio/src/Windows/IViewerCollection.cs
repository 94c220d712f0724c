using System.Collections.Generic;
using Jaltevio.System.Collections;

namespace Jaltevio.Windows
{
    /// <summary>
    /// Represents a collection of viewers, raising the collection events on each change.
    /// </summary>
    public interface IViewerCollection : IList<IViewer>, ICollectionEvents
    {
    }
}
