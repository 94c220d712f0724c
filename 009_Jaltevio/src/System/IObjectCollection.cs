using System;

using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// Defines a collection of objects.
    /// </summary>
    public interface IObjectCollection : ICollection<Object>
    {
    }
}
