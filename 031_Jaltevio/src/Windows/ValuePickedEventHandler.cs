/*
 * Delegate type for value-picked events that carry ValuePickedEventArgs.
 */
using System;
using System.Windows.Forms;

namespace Jaltevio.Windows
{
    public delegate void ValuePickedEventHandler(Object sender, ValuePickedEventArgs e);
}
