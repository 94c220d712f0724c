using System.Reflection;

namespace Jaltevio.Images
{
    /// <summary>
    /// A list of images.
    /// </summary>
    [DefaultMember("Item")]
    public interface IImageCollection : global::System.Collections.Generic.IList<IImage>
    {
    }
}
