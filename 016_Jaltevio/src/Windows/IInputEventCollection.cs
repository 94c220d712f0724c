using System.Collections.Generic;
using Jaltevio.System.Collections;

namespace Jaltevio.Windows
{
    /// <summary>
    /// Represents a collection of input events, raising the collection events on each change.
    /// </summary>
    public interface IInputEventCollection : IList<InputEvent>, ICollectionEvents
    {
    }
}
