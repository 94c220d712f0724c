/*
 * Delegate type for events that carry RequestNewWindowEventArgs.
 */
using System;

namespace Jaltevio.Images
{
    public delegate void RequestNewWindowEventHandler(Object sender, RequestNewWindowEventArgs e);
}
