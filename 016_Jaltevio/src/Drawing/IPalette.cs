namespace Jaltevio.Drawing
{
    /// <summary>
    /// Palette interface: the colors an image's values are shown with.
    /// </summary>
    public interface IPalette
    {
    }
}
