/*
 * Carries data after a property change: property and interface names, a 64-bit Index, the Key and
 * the previous value, forwarded args with their sender, and extra Data.
 */
using System;

namespace Jaltevio.System
{
    public interface IPropertyChangedEventArgs
    {
        global::System.String PropertyName { get; }

        global::System.String InterfaceName { get; }

        global::System.Int64 Index { get; }

        global::System.Object Key { get; }

        global::System.Object PreviousValue { get; }

        global::System.Object ForwardedArgs { get; }

        global::System.Object ForwardedArgsSender { get; }

        global::System.Object Data { get; }
    }
}
