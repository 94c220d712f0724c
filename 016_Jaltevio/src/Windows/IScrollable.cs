/*
 * Windows whose horizontal and vertical scroll bar visibility are set independently.
 */
namespace Jaltevio.Windows
{
    public interface IScrollable
    {
        ScrollBarVisibleEnum HScrollBarVisible { get; set; }
        ScrollBarVisibleEnum VScrollBarVisible { get; set; }
    }
}
