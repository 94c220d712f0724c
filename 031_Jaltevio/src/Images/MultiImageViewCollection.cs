/*
 * Names a collection of MultiImageView items, adding nothing beyond its StrongCollection base and
 * IMultiImageViewCollection interface.
 */
using Jaltevio.System.Collections.Generic;


namespace Jaltevio.Images
{
    public class MultiImageViewCollection : StrongCollection<MultiImageView>, IMultiImageViewCollection
    {
        /// <summary>
        /// Construction
        /// </summary>
        public MultiImageViewCollection()
        {
        }

    }
}
