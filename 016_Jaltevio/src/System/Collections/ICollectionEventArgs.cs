/*
 * Carries the event data for collection events: the event type, a 64-bit Index, the Key, the item
 * and the previous item, all typed loosely as Object.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System.Collections
{
    public interface ICollectionEventArgs
    {
        CollectionEventTypeEnum EventType { get; set; }

        global::System.Int64 Index { get; }

        global::System.Object Key { get; }

        global::System.Object Item { get; }

        global::System.Object PreviousItem { get; }

        /// <summary>
        /// AllowChange, DenialDescription and EventType are the settable members, so handlers
        /// receiving these args can write to them.
        /// </summary>
        global::System.Boolean AllowChange { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        global::System.String DenialDescription { get; set; }
    }
}
