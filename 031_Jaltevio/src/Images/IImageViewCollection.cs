using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Images
{
    /// <summary>
    /// List of image views.
    /// </summary>
    public interface IImageViewCollection : ICollection<ImageView>
    {
    }
}
