namespace Jaltevio.Images.IO
{
    /// <summary>
    /// Image writer interface: saves an image to a file of the formats it knows.
    /// </summary>
    public interface IBitmapWriter
    {
    }
}
