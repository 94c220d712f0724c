using System.Reflection;

namespace Jaltevio.Images
{
    /// <summary>
    /// A list of images.
    /// </summary>
    [DefaultMember("Item")]
    public interface IImageCollection : Jaltevio.System.Collections.Generic.ICollection<IImage>
    {
    }
}
