/*
 * Handler signature for PropertyChanging, receiving IPropertyChangingEventArgs.
 */
using System;

namespace Jaltevio.System
{
    public delegate void PropertyChangingEventHandler(global::System.Object sender, IPropertyChangingEventArgs e);
}
