/*
 * Handler signature for PropertyChanged, receiving IPropertyChangedEventArgs.
 */
using System;

namespace Jaltevio.System
{
    public delegate void PropertyChangedEventHandler(global::System.Object sender, IPropertyChangedEventArgs e);
}
