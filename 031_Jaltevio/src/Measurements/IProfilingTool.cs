/*
 * Delegate type for profile-changed events that carry ProfileChangedEventArgs.
 */
using System;
using System.Windows.Forms;
using Jaltevio.Images;
using Jaltevio.IO;

namespace Jaltevio.Measurements
{
    public delegate void ProfileChangedEventHandler(Object sender, ProfileChangedEventArgs e);
}
