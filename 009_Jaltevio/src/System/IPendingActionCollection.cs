using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// Defines a collection of pending actions.
    /// </summary>
    interface IPendingActionCollection : ICollection<PendingAction>
    {
    }
}
