using System;

using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// Defines a weak-typed collection of objects.
    /// </summary>
    public class WeakObjectCollection : WeakCollection <Object>, IObjectCollection
    {
    }
}
