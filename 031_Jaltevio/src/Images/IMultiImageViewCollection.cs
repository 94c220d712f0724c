using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Images
{
    /// <summary>
    /// List of multi image views.
    /// </summary>
    public interface IMultiImageViewCollection : ICollection<MultiImageView>
    {
    }
}
