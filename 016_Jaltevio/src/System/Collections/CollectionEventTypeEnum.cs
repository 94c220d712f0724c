/*
 * Lists collection event kinds. The -ing names take 0 to 4 and the -ed names 5 to 8, so comparing
 * with cetItemAdded (5) splits the two groups.
 */
using System;

namespace Jaltevio.System.Collections
{
    public enum CollectionEventTypeEnum : global::System.UInt16
    {
        cetItemAdding = 0,
        cetItemRemoving = 1,
        cetItemChanging = 2,
        cetClearing = 3,
        cetClearing2 = 4,
        cetItemAdded = 5,
        cetItemRemoved = 6,
        cetItemChanged = 7,
        cetCleared = 8
    }
}
