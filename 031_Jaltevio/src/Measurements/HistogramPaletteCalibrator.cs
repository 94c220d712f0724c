/*
 * Delegate type for histogram-changed events that carry HistogramChangedEventArgs.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Jaltevio.System;

namespace Jaltevio.Measurements
{
    public delegate void HistogramChangedEventHandler(Object sender, HistogramChangedEventArgs e);
}
