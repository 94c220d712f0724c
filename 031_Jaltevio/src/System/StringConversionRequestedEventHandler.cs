/*
 * Delegate type for events that carry StringConversionRequestedEventArgs.
 */
using System;

namespace Jaltevio.System
{
    public delegate void StringConversionRequestedEventHandler(Object sender, StringConversionRequestedEventArgs e);
}
