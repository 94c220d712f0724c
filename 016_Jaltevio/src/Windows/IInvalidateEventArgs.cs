/*
 * Event data giving the previous and new rectangle of an invalidated area.
 */
using Jaltevio.Drawing;

namespace Jaltevio.Windows
{
    public interface IInvalidateEventArgs
    {
        RectangleD PreviousRectangle { get; }
        RectangleD NewRectangle { get; }
    }
}
