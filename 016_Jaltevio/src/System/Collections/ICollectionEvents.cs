/*
 * Declares eight collection events in pairs: ItemAdding and ItemAdded, ItemRemoving and
 * ItemRemoved, ItemChanging and ItemChanged, Clearing and Cleared. All of them use
 * CollectionEventHandler.
 */
namespace Jaltevio.System.Collections
{
    public interface ICollectionEvents
    {
        event CollectionEventHandler ItemAdding;

        event CollectionEventHandler ItemAdded;

        event CollectionEventHandler ItemRemoving;

        event CollectionEventHandler ItemRemoved;

        event CollectionEventHandler ItemChanging;

        event CollectionEventHandler ItemChanged;

        event CollectionEventHandler Clearing;

        event CollectionEventHandler Cleared;
    }
}
