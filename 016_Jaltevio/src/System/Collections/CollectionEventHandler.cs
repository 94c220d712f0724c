/*
 * Handler signature for all eight events of ICollectionEvents.
 */
using System;

namespace Jaltevio.System.Collections
{
    public delegate void CollectionEventHandler(global::System.Object sender, ICollectionEventArgs e);
}
