using Jaltevio.IO;

namespace Jaltevio.Images.IO
{
    /// <summary>
    /// Image writer interface: a writer of images to the files of the extensions it lists.
    /// </summary>
    public interface IBitmapWriter : IWriter
    {
    }
}
