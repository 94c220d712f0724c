/*
 * Binds StrongCollection to ImageView so it serves as an IImageViewCollection.
 */
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Images
{
    public class ImageViewCollection : StrongCollection<ImageView>, IImageViewCollection
    {
    } 
}
