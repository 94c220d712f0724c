/*
 * Binds WeakCollection to ImageView so it too serves as an IImageViewCollection.
 */
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Images
{
    public class ImageViewWeakCollection : WeakCollection<ImageView>, IImageViewCollection
    {
    }
}
