/*
 * Delegate type for help-requested events that carry HelpRequestedEventArgs.
 */
using System;

namespace Jaltevio.System.Functions
{
    public delegate void HelpRequestedEventHandler(Object sender, HelpRequestedEventArgs e);
}
