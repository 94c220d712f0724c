using System;

using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System
{
    /// <summary>
    /// Defines a strong-typed collection of objects.
    /// </summary>
    public class ObjectCollection : StrongCollection <Object>, IObjectCollection
    {
    }
}
