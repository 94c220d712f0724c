/*
 * Carries the event data for preview change events: a collection of preview names.
 */
using Jaltevio.System;

namespace Jaltevio.Preview
{
    public interface IPreviewsChangedEventArgs
    {
        ILIStringCollection PreviewNames { get; }
    }
}
