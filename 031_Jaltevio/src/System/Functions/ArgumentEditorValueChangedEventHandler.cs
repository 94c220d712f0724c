/*
 * Delegate type for events that carry ArgumentEditorValueChangedEventArgs.
 */
using System;

namespace Jaltevio.System.Functions
{
    public delegate void ArgumentEditorValueChangedEventHandler(Object sender, ArgumentEditorValueChangedEventArgs e);
}
