/*
 * Handler signature for invalidation, receiving the sender and the old and new rectangles.
 */
namespace Jaltevio.Windows
{
    public delegate void InvalidateEventHandler(object sender, IInvalidateEventArgs e);
}
