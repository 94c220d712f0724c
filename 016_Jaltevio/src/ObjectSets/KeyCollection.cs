/*
 * Exposes a collection of Key values backed by a native proxy, and raises collection and
 * property-change events. The constructor allocates the native proxy and stores its pointer in a
 * handle. Each event lazily creates its handler list. It connects the native side when the first
 * handler is added and disconnects when the last one is removed, and the matching raise_ method
 * forwards sender and arguments to that list. Enumeration goes through the nested Enumerator,
 * which snapshots Count and a generation number; CopyTo walks that enumerator to fill an array.
 */
using System ;
using System.ComponentModel ;
using System.Diagnostics ;
using System.Runtime.CompilerServices ;
using System.Runtime.InteropServices ;
using Jaltevio.Interop ;
using Jaltevio_.Interop ;
using Jaltevio_.System.Template ;
using Jaltevio.Interop.Template ;
using System.Collections.Generic ;
using Jaltevio.System ;
using Jaltevio.System.Collections ;

namespace Jaltevio.ObjectSets
{
    public partial class  KeyCollection : IKeyCollection, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.System.IPropertyChangeEvents, Jaltevio.Interop.IProxyContainer, Jaltevio.System.IDisableEvents
    {
        /// <summary>
        /// Handle that owns the raw native proxy pointer. It is created lazily by ProxyHandle,
        /// which the constructor calls before assigning the pointer, so later reads through Proxy()
        /// find it set.
        /// </summary>
        private Jaltevio.Interop.Template.KeyCollectionHandle m_proxy;

        /// <summary>
        /// When true, every live Enumerator throws on MoveNext and Current. The next GetEnumerator
        /// or GetUntypedEnumerator folds it into m_generation and clears it again.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Version counter copied into each Enumerator at creation. An enumerator whose copy no
        /// longer matches this value refuses to continue.
        /// </summary>
        private int m_generation;

        /// <summary>
        /// One handler list per event, left null until the event's Get method first runs, whether
        /// from an add, a remove or a raise.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate m_ItemAdding;
        private Jaltevio.System.WeakMulticastDelegate m_ItemAdded;
        private Jaltevio.System.WeakMulticastDelegate m_ItemChanging;
        private Jaltevio.System.WeakMulticastDelegate m_ItemChanged;
        private Jaltevio.System.WeakMulticastDelegate m_ItemRemoving;
        private Jaltevio.System.WeakMulticastDelegate m_ItemRemoved;
        private Jaltevio.System.WeakMulticastDelegate m_Clearing;
        private Jaltevio.System.WeakMulticastDelegate m_Cleared;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
        private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

        /// <summary>
        /// Copies items in enumeration order starting at arrayIndex. Running out of room throws
        /// only when an item actually needs a slot, so items already written stay in the array.
        /// </summary>
        public virtual void
        CopyTo (Jaltevio.ObjectSets.Key[] _array, int arrayIndex)
        {
            if (_array == null)
                throw new ArgumentNullException () ;

            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException () ;

            {
                int index ;
                // Last valid index of the target array. For an empty array this is -1, so any item
                // at all triggers the ArgumentException.
                int length = _array.Length - 1 ;

                index = arrayIndex ;
                using (IEnumerator<Jaltevio.ObjectSets.Key> e = this.GetEnumerator ())
                {
                    while (e.MoveNext ())
                    {
                        Jaltevio.ObjectSets.Key item = e.Current ;

                        // Example: array length 3, arrayIndex 1, three items. Items go to slots 1
                        // and 2; the third item finds index 3 > 2 and throws. With an empty
                        // collection the loop never runs, so an arrayIndex past the end passes
                        // without error.
                        if (index > length)
                            throw new ArgumentException () ;
    
                        _array[index++]  = item ;
                    }
                }
            }

            // Keeps this instance reachable until the copy has finished.
            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Always reports false. The return value is marshalled as a single byte for native
        /// callers.
        /// </summary>
        public virtual bool
        IsReadOnly { [return : MarshalAs (UnmanagedType.U1)] get {
            bool ret ;

            ret = false ;

            return ret ;
        } }

        /// <summary>
        /// Creates a fresh Enumerator over this collection and prepares the generation it will
        /// snapshot.
        /// </summary>
        public virtual global::System.Collections.Generic.IEnumerator<Jaltevio.ObjectSets.Key>
        GetEnumerator ()
        {
            global::System.Collections.Generic.IEnumerator<Jaltevio.ObjectSets.Key> ret ;

            // Example: m_generation is 3 and m_dirty is true. This call makes it 4 and clears the
            // flag, so the new enumerator holds 4 and any older one holding 3 now throws. If the
            // flag was false, the generation stays and older enumerators remain valid.
            if (m_dirty)
                m_generation++;
            m_dirty = false ;
            ret = new KeyCollection.Enumerator (this) ;

            return ret ;
        }

        /// <summary>
        /// Non-generic counterpart with the same dirty-flag and generation handling as
        /// GetEnumerator. It returns the same Enumerator type.
        /// </summary>
        public virtual global::System.Collections.IEnumerator
        GetUntypedEnumerator ()
        {
            global::System.Collections.IEnumerator ret ;

            if (m_dirty)
                m_generation++;
            m_dirty = false ;
            ret = new KeyCollection.Enumerator (this) ;

            return ret ;
        }

        /// <summary>
        /// The non-generic IEnumerable entry point routes through GetUntypedEnumerator, so both
        /// paths share the generation logic.
        /// </summary>
        global::System.Collections.IEnumerator
        global::System.Collections.IEnumerable.GetEnumerator ()
        {
            return this.GetUntypedEnumerator () ;
        }

        /// <summary>
        /// Creates the handler list on first use, so add, remove and raise never see a null list.
        /// Raising with no subscribers still creates an empty list.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate
        GetItemAdding ()
        {
            if (m_ItemAdding == null)
                m_ItemAdding = new Jaltevio.System.WeakMulticastDelegate () ;
            return m_ItemAdding ;
        }

        /// <summary>
        /// Adding a handler also wires the native proxy to report this event, but only on the
        /// transition from no handlers to at least one.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler
        ItemAdding {
            add {
                bool l_hasHandlers ;

                // The list is tested as a boolean, and that result tells whether it already held
                // handlers before this add.
                if (this.GetItemAdding ())
                    l_hasHandlers = true ;
                else
                    l_hasHandlers = false ;

                this.GetItemAdding ().Add (value) ;

                // Only the first subscriber connects the native side. Later ones just join the
                // list, so the native connection is made once per empty-to-nonempty transition.
                if (!l_hasHandlers)
                {
                    NativeTemplateRecord06* nativeProxy ;

                    // The raw proxy pointer is read from the handle. KeepAlive holds this instance
                    // reachable past that read, and the pointer is cast before it is handed to the
                    // connect call.
                    nativeProxy = m_proxy.Proxy () ;
                    GC.KeepAlive (this) ;
                    Module1.ConnectKeyCollectionItemAdding ((NativeTemplateRecord37*)nativeProxy) ;
                }
                GC.KeepAlive (this) ;
            }
            // Mirrors add: the native proxy is disconnected only when this removal leaves a
            // previously non-empty list empty.
            remove {
                bool expected ;
                bool l_temp ;
                bool l_hasHandlers ;

                // Because expected is fixed at true, the test below simply asks whether the list had
                // handlers before this removal.
                expected = true ;
                if (this.GetItemAdding ())
                    l_temp = true ;
                else
                    l_temp = false ;

                // Removal happens between the two checks, so the second check sees the list after
                // this handler is gone.
                this.GetItemAdding ().Remove (value) ;

                // If the list was already empty, nothing is disconnected. This keeps a stray
                // remove from disconnecting a connection that was never made.
                if (l_temp == expected) {
                    if (this.GetItemAdding ())
                        l_hasHandlers = true ;
                    else
                        l_hasHandlers = false ;

                    // Only the removal of the last handler reaches the disconnect call. Removing
                    // one of several handlers leaves the native connection in place.
                    if (!l_hasHandlers)
                    {
                        NativeTemplateRecord06* nativeProxy ;

                        nativeProxy = m_proxy.Proxy () ;
                        GC.KeepAlive (this) ;
                        Module1.DisconnectKeyCollectionItemAdding ((NativeTemplateRecord37*)nativeProxy) ;
                    }
                }
                GC.KeepAlive (this) ;
            }
        }

        /// <summary>
        /// Raise accessor for ItemAdding, presumably called when the native side reports the event.
        /// It packs sender and arguments into a two-element array, in that order, and hands it to
        /// the list's Invoke.
        /// </summary>
        [SpecialName]
        public virtual unsafe void
        raise_ItemAdding (object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            {
                object[] args ;
        
                // The array order, sender first and arguments second, must match the
                // CollectionEventHandler parameters that Invoke calls.
                args = new object [2] ;

                args[0]  = sender ;
                args[1]  = e ;
                this.GetItemAdding ().Invoke (args) ;
            }
            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Lazily created list for ItemAdded, following the same pattern as GetItemAdding.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate
        GetItemAdded ()
        {
            if (m_ItemAdded == null)
                m_ItemAdded = new Jaltevio.System.WeakMulticastDelegate () ;
            return m_ItemAdded ;
        }

        /// <summary>
        /// Same first-subscriber pattern as ItemAdding, but connecting the native ItemAdded
        /// notification.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler
        ItemAdded {
            add {
                bool l_hasHandlers ;

                if (this.GetItemAdded ())
                    l_hasHandlers = true ;
                else
                    l_hasHandlers = false ;

                this.GetItemAdded ().Add (value) ;

                // The native ItemAdded connection is made only when the list was empty before this
                // add.
                if (!l_hasHandlers)
                {
                    NativeTemplateRecord06* nativeProxy ;

                    nativeProxy = m_proxy.Proxy () ;
                    GC.KeepAlive (this) ;
                    Module1.ConnectKeyCollectionItemAdded ((NativeTemplateRecord37*)nativeProxy) ;
                }
                GC.KeepAlive (this) ;
            }
            // Disconnects the native ItemAdded notification once its last handler is removed.
            remove {
                bool expected ;
                bool l_temp ;
                bool l_hasHandlers ;

                expected = true ;
                if (this.GetItemAdded ())
                    l_temp = true ;
                else
                    l_temp = false ;

                this.GetItemAdded ().Remove (value) ;

                // If the list had no handlers before this removal, the disconnect step is skipped.
                if (l_temp == expected) {
                    if (this.GetItemAdded ())
                        l_hasHandlers = true ;
                    else
                        l_hasHandlers = false ;

                    if (!l_hasHandlers)
                    {
                        NativeTemplateRecord06* nativeProxy ;

                        nativeProxy = m_proxy.Proxy () ;
                        GC.KeepAlive (this) ;
                        Module1.DisconnectKeyCollectionItemAdded ((NativeTemplateRecord37*)nativeProxy) ;
                    }
                }
                GC.KeepAlive (this) ;
            }
        }

        /// <summary>
        /// Forwards sender and arguments for ItemAdded to its handler list as a two-element array.
        /// </summary>
        [SpecialName]
        public virtual unsafe void
        raise_ItemAdded (object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            {
                object[] args ;
        
                args = new object [2] ;

                args[0]  = sender ;
                args[1]  = e ;
                this.GetItemAdded ().Invoke (args) ;
            }
            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Lazily created list for ItemChanging.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate
        GetItemChanging ()
        {
            if (m_ItemChanging == null)
                m_ItemChanging = new Jaltevio.System.WeakMulticastDelegate () ;
            return m_ItemChanging ;
        }

        /// <summary>
        /// Connects the native ItemChanging notification when the first handler is added.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler
        ItemChanging {
            add {
                bool l_hasHandlers ;

                if (this.GetItemChanging ())
                    l_hasHandlers = true ;
                else
                    l_hasHandlers = false ;

                this.GetItemChanging ().Add (value) ;

                if (!l_hasHandlers)
                {
                    NativeTemplateRecord06* nativeProxy ;

                    nativeProxy = m_proxy.Proxy () ;
                    GC.KeepAlive (this) ;
                    Module1.ConnectKeyCollectionItemChanging ((NativeTemplateRecord37*)nativeProxy) ;
                }
                GC.KeepAlive (this) ;
            }
            // Disconnects the native ItemChanging notification when a removal empties a previously
            // non-empty list.
            remove {
                bool expected ;
                bool l_temp ;
                bool l_hasHandlers ;

                expected = true ;
                if (this.GetItemChanging ())
                    l_temp = true ;
                else
                    l_temp = false ;

                this.GetItemChanging ().Remove (value) ;

                // If the list was empty before this removal, nothing is disconnected.
                if (l_temp == expected) {
                    if (this.GetItemChanging ())
                        l_hasHandlers = true ;
                    else
                        l_hasHandlers = false ;

                    if (!l_hasHandlers)
                    {
                        NativeTemplateRecord06* nativeProxy ;

                        nativeProxy = m_proxy.Proxy () ;
                        GC.KeepAlive (this) ;
                        Module1.DisconnectKeyCollectionItemChanging ((NativeTemplateRecord37*)nativeProxy) ;
                    }
                }
                GC.KeepAlive (this) ;
            }
        }

        /// <summary>
        /// Raise accessor for ItemChanging, passing sender and arguments through the array to
        /// Invoke.
        /// </summary>
        [SpecialName]
        public virtual unsafe void
        raise_ItemChanging (object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            {
                object[] args ;
        
                args = new object [2] ;

                args[0]  = sender ;
                args[1]  = e ;
                this.GetItemChanging ().Invoke (args) ;
            }
            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Lazily created list for ItemChanged.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate
        GetItemChanged ()
        {
            if (m_ItemChanged == null)
                m_ItemChanged = new Jaltevio.System.WeakMulticastDelegate () ;
            return m_ItemChanged ;
        }

        /// <summary>
        /// Connects the native ItemChanged notification on the first subscriber only.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler
        ItemChanged {
            add {
                bool l_hasHandlers ;

                if (this.GetItemChanged ())
                    l_hasHandlers = true ;
                else
                    l_hasHandlers = false ;

                this.GetItemChanged ().Add (value) ;

                if (!l_hasHandlers)
                {
                    NativeTemplateRecord06* nativeProxy ;

                    nativeProxy = m_proxy.Proxy () ;
                    GC.KeepAlive (this) ;
                    Module1.ConnectKeyCollectionItemChanged ((NativeTemplateRecord37*)nativeProxy) ;
                }
                GC.KeepAlive (this) ;
            }
            // Disconnects the native ItemChanged notification once the last handler is removed.
            remove {
                bool expected ;
                bool l_temp ;
                bool l_hasHandlers ;

                expected = true ;
                if (this.GetItemChanged ())
                    l_temp = true ;
                else
                    l_temp = false ;

                this.GetItemChanged ().Remove (value) ;

                // Rechecks the list after the removal to see whether it is now empty.
                if (l_temp == expected) {
                    if (this.GetItemChanged ())
                        l_hasHandlers = true ;
                    else
                        l_hasHandlers = false ;

                    if (!l_hasHandlers)
                    {
                        NativeTemplateRecord06* nativeProxy ;

                        nativeProxy = m_proxy.Proxy () ;
                        GC.KeepAlive (this) ;
                        Module1.DisconnectKeyCollectionItemChanged ((NativeTemplateRecord37*)nativeProxy) ;
                    }
                }
                GC.KeepAlive (this) ;
            }
        }

        /// <summary>
        /// Raise accessor for ItemChanged, forwarding sender and arguments to the handler list.
        /// </summary>
        [SpecialName]
        public virtual unsafe void
        raise_ItemChanged (object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            {
                object[] args ;
        
                args = new object [2] ;

                args[0]  = sender ;
                args[1]  = e ;
                this.GetItemChanged ().Invoke (args) ;
            }
            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Lazily created list for ItemRemoving.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate
        GetItemRemoving ()
        {
            if (m_ItemRemoving == null)
                m_ItemRemoving = new Jaltevio.System.WeakMulticastDelegate () ;
            return m_ItemRemoving ;
        }

        /// <summary>
        /// Connects the native ItemRemoving notification when the list goes from empty to
        /// non-empty.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler
        ItemRemoving {
            add {
                bool l_hasHandlers ;

                if (this.GetItemRemoving ())
                    l_hasHandlers = true ;
                else
                    l_hasHandlers = false ;

                this.GetItemRemoving ().Add (value) ;

                if (!l_hasHandlers)
                {
                    NativeTemplateRecord06* nativeProxy ;

                    nativeProxy = m_proxy.Proxy () ;
                    GC.KeepAlive (this) ;
                    Module1.ConnectKeyCollectionItemRemoving ((NativeTemplateRecord37*)nativeProxy) ;
                }
                GC.KeepAlive (this) ;
            }
            // Disconnects the native ItemRemoving notification on the non-empty to empty
            // transition.
            remove {
                bool expected ;
                bool l_temp ;
                bool l_hasHandlers ;

                expected = true ;
                if (this.GetItemRemoving ())
                    l_temp = true ;
                else
                    l_temp = false ;

                this.GetItemRemoving ().Remove (value) ;

                // Rechecks the list after the removal to see whether it is now empty.
                if (l_temp == expected) {
                    if (this.GetItemRemoving ())
                        l_hasHandlers = true ;
                    else
                        l_hasHandlers = false ;

                    if (!l_hasHandlers)
                    {
                        NativeTemplateRecord06* nativeProxy ;

                        nativeProxy = m_proxy.Proxy () ;
                        GC.KeepAlive (this) ;
                        Module1.DisconnectKeyCollectionItemRemoving ((NativeTemplateRecord37*)nativeProxy) ;
                    }
                }
                GC.KeepAlive (this) ;
            }
        }

        /// <summary>
        /// Raise accessor for ItemRemoving, forwarding sender and arguments to the handler list.
        /// </summary>
        [SpecialName]
        public virtual unsafe void
        raise_ItemRemoving (object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            {
                object[] args ;
        
                args = new object [2] ;

                args[0]  = sender ;
                args[1]  = e ;
                this.GetItemRemoving ().Invoke (args) ;
            }
            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Lazily created list for ItemRemoved.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate
        GetItemRemoved ()
        {
            if (m_ItemRemoved == null)
                m_ItemRemoved = new Jaltevio.System.WeakMulticastDelegate () ;
            return m_ItemRemoved ;
        }

        /// <summary>
        /// Connects the native ItemRemoved notification on the first subscriber only.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler
        ItemRemoved {
            add {
                bool l_hasHandlers ;

                if (this.GetItemRemoved ())
                    l_hasHandlers = true ;
                else
                    l_hasHandlers = false ;

                this.GetItemRemoved ().Add (value) ;

                if (!l_hasHandlers)
                {
                    NativeTemplateRecord06* nativeProxy ;

                    nativeProxy = m_proxy.Proxy () ;
                    GC.KeepAlive (this) ;
                    Module1.ConnectKeyCollectionItemRemoved ((NativeTemplateRecord37*)nativeProxy) ;
                }
                GC.KeepAlive (this) ;
            }
            // Disconnects the native ItemRemoved notification once the last handler is removed.
            remove {
                bool expected ;
                bool l_temp ;
                bool l_hasHandlers ;

                expected = true ;
                if (this.GetItemRemoved ())
                    l_temp = true ;
                else
                    l_temp = false ;

                this.GetItemRemoved ().Remove (value) ;

                if (l_temp == expected) {
                    if (this.GetItemRemoved ())
                        l_hasHandlers = true ;
                    else
                        l_hasHandlers = false ;

                    // The disconnect call is reached only when no ItemRemoved handlers remain.
                    if (!l_hasHandlers)
                    {
                        NativeTemplateRecord06* nativeProxy ;

                        nativeProxy = m_proxy.Proxy () ;
                        GC.KeepAlive (this) ;
                        Module1.DisconnectKeyCollectionItemRemoved ((NativeTemplateRecord37*)nativeProxy) ;
                    }
                }
                GC.KeepAlive (this) ;
            }
        }

        /// <summary>
        /// Raise accessor for ItemRemoved, forwarding sender and arguments to the handler list.
        /// </summary>
        [SpecialName]
        public virtual unsafe void
        raise_ItemRemoved (object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            {
                object[] args ;
        
                args = new object [2] ;

                args[0]  = sender ;
                args[1]  = e ;
                this.GetItemRemoved ().Invoke (args) ;
            }
            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Lazily created list for Clearing.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate
        GetClearing ()
        {
            if (m_Clearing == null)
                m_Clearing = new Jaltevio.System.WeakMulticastDelegate () ;
            return m_Clearing ;
        }

        /// <summary>
        /// Connects the native Clearing notification when the first handler is added.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler
        Clearing {
            add {
                bool l_hasHandlers ;

                if (this.GetClearing ())
                    l_hasHandlers = true ;
                else
                    l_hasHandlers = false ;

                this.GetClearing ().Add (value) ;

                if (!l_hasHandlers)
                {
                    NativeTemplateRecord06* nativeProxy ;

                    nativeProxy = m_proxy.Proxy () ;
                    GC.KeepAlive (this) ;
                    Module1.ConnectKeyCollectionClearing ((NativeTemplateRecord37*)nativeProxy) ;
                }
                GC.KeepAlive (this) ;
            }
            // Disconnects the native Clearing notification when its last handler is removed.
            remove {
                bool expected ;
                bool l_temp ;
                bool l_hasHandlers ;

                expected = true ;
                if (this.GetClearing ())
                    l_temp = true ;
                else
                    l_temp = false ;

                this.GetClearing ().Remove (value) ;

                // Rechecks the list after the removal to see whether it is now empty.
                if (l_temp == expected) {
                    if (this.GetClearing ())
                        l_hasHandlers = true ;
                    else
                        l_hasHandlers = false ;

                    if (!l_hasHandlers)
                    {
                        NativeTemplateRecord06* nativeProxy ;

                        nativeProxy = m_proxy.Proxy () ;
                        GC.KeepAlive (this) ;
                        Module1.DisconnectKeyCollectionClearing ((NativeTemplateRecord37*)nativeProxy) ;
                    }
                }
                GC.KeepAlive (this) ;
            }
        }

        /// <summary>
        /// Raise accessor for Clearing, forwarding sender and arguments to the handler list.
        /// </summary>
        [SpecialName]
        public virtual unsafe void
        raise_Clearing (object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            {
                object[] args ;
        
                args = new object [2] ;

                args[0]  = sender ;
                args[1]  = e ;
                this.GetClearing ().Invoke (args) ;
            }
            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Lazily created list for Cleared.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate
        GetCleared ()
        {
            if (m_Cleared == null)
                m_Cleared = new Jaltevio.System.WeakMulticastDelegate () ;
            return m_Cleared ;
        }

        /// <summary>
        /// Connects the native Cleared notification on the first subscriber only.
        /// </summary>
        public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler
        Cleared {
            add {
                bool l_hasHandlers ;

                if (this.GetCleared ())
                    l_hasHandlers = true ;
                else
                    l_hasHandlers = false ;

                this.GetCleared ().Add (value) ;

                if (!l_hasHandlers)
                {
                    NativeTemplateRecord06* nativeProxy ;

                    nativeProxy = m_proxy.Proxy () ;
                    GC.KeepAlive (this) ;
                    Module1.ConnectKeyCollectionCleared ((NativeTemplateRecord37*)nativeProxy) ;
                }
                GC.KeepAlive (this) ;
            }
            // Disconnects the native Cleared notification once the last handler is removed.
            remove {
                bool expected ;
                bool l_temp ;
                bool l_hasHandlers ;

                expected = true ;
                if (this.GetCleared ())
                    l_temp = true ;
                else
                    l_temp = false ;

                this.GetCleared ().Remove (value) ;

                if (l_temp == expected) {
                    if (this.GetCleared ())
                        l_hasHandlers = true ;
                    else
                        l_hasHandlers = false ;

                    // The disconnect call is reached only when no Cleared handlers remain.
                    if (!l_hasHandlers)
                    {
                        NativeTemplateRecord06* nativeProxy ;

                        nativeProxy = m_proxy.Proxy () ;
                        GC.KeepAlive (this) ;
                        Module1.DisconnectKeyCollectionCleared ((NativeTemplateRecord37*)nativeProxy) ;
                    }
                }
                GC.KeepAlive (this) ;
            }
        }

        /// <summary>
        /// Raise accessor for Cleared, forwarding sender and arguments to the handler list.
        /// </summary>
        [SpecialName]
        public virtual unsafe void
        raise_Cleared (object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
        {
            {
                object[] args ;
        
                args = new object [2] ;

                args[0]  = sender ;
                args[1]  = e ;
                this.GetCleared ().Invoke (args) ;
            }
            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Lazily created list for PropertyChanging.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate
        GetPropertyChanging ()
        {
            if (m_PropertyChanging == null)
                m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate () ;
            return m_PropertyChanging ;
        }

        /// <summary>
        /// Same first-subscriber pattern, but for a property event typed with
        /// PropertyChangingEventHandler rather than the collection handler.
        /// </summary>
        public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler
        PropertyChanging {
            add {
                bool l_hasHandlers ;

                if (this.GetPropertyChanging ())
                    l_hasHandlers = true ;
                else
                    l_hasHandlers = false ;

                this.GetPropertyChanging ().Add (value) ;

                if (!l_hasHandlers)
                {
                    NativeTemplateRecord06* nativeProxy ;

                    nativeProxy = m_proxy.Proxy () ;
                    GC.KeepAlive (this) ;
                    // Unlike the collection events, the property events pass the proxy pointer to
                    // the connect call as read, without a cast.
                    Module1.ConnectKeyCollectionPropertyChanging (nativeProxy) ;
                }
                GC.KeepAlive (this) ;
            }
            // Disconnects the native PropertyChanging notification when a removal empties a
            // previously non-empty list.
            remove {
                bool expected ;
                bool l_temp ;
                bool l_hasHandlers ;

                expected = true ;
                if (this.GetPropertyChanging ())
                    l_temp = true ;
                else
                    l_temp = false ;

                this.GetPropertyChanging ().Remove (value) ;

                if (l_temp == expected) {
                    if (this.GetPropertyChanging ())
                        l_hasHandlers = true ;
                    else
                        l_hasHandlers = false ;

                    if (!l_hasHandlers)
                    {
                        NativeTemplateRecord06* nativeProxy ;

                        nativeProxy = m_proxy.Proxy () ;
                        GC.KeepAlive (this) ;
                        Module1.DisconnectKeyCollectionPropertyChanging (nativeProxy) ;
                    }
                }
                GC.KeepAlive (this) ;
            }
        }

        /// <summary>
        /// Raise accessor for PropertyChanging, taking IPropertyChangingEventArgs and forwarding
        /// them with the sender to the handler list.
        /// </summary>
        [SpecialName]
        public virtual unsafe void
        raise_PropertyChanging (object sender, Jaltevio.System.IPropertyChangingEventArgs e)
        {
            {
                object[] args ;
        
                args = new object [2] ;

                args[0]  = sender ;
                args[1]  = e ;
                this.GetPropertyChanging ().Invoke (args) ;
            }
            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Lazily created list for PropertyChanged.
        /// </summary>
        private Jaltevio.System.WeakMulticastDelegate
        GetPropertyChanged ()
        {
            if (m_PropertyChanged == null)
                m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate () ;
            return m_PropertyChanged ;
        }

        /// <summary>
        /// Connects the native PropertyChanged notification when the first handler is added.
        /// </summary>
        public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler
        PropertyChanged {
            add {
                bool l_hasHandlers ;

                if (this.GetPropertyChanged ())
                    l_hasHandlers = true ;
                else
                    l_hasHandlers = false ;

                this.GetPropertyChanged ().Add (value) ;

                if (!l_hasHandlers)
                {
                    NativeTemplateRecord06* nativeProxy ;

                    nativeProxy = m_proxy.Proxy () ;
                    GC.KeepAlive (this) ;
                    // As with PropertyChanging, the uncast proxy pointer is passed to the connect
                    // call.
                    Module1.ConnectKeyCollectionPropertyChanged (nativeProxy) ;
                }
                GC.KeepAlive (this) ;
            }
            // Disconnects the native PropertyChanged notification once the last handler is
            // removed.
            remove {
                bool expected ;
                bool l_temp ;
                bool l_hasHandlers ;

                expected = true ;
                if (this.GetPropertyChanged ())
                    l_temp = true ;
                else
                    l_temp = false ;

                this.GetPropertyChanged ().Remove (value) ;

                if (l_temp == expected) {
                    if (this.GetPropertyChanged ())
                        l_hasHandlers = true ;
                    else
                        l_hasHandlers = false ;

                    if (!l_hasHandlers)
                    {
                        NativeTemplateRecord06* nativeProxy ;

                        nativeProxy = m_proxy.Proxy () ;
                        GC.KeepAlive (this) ;
                        Module1.DisconnectKeyCollectionPropertyChanged (nativeProxy) ;
                    }
                }
                GC.KeepAlive (this) ;
            }
        }

        /// <summary>
        /// Raise accessor for PropertyChanged, forwarding sender and IPropertyChangedEventArgs to
        /// the handler list.
        /// </summary>
        [SpecialName]
        public virtual unsafe void
        raise_PropertyChanged (object sender, Jaltevio.System.IPropertyChangedEventArgs e)
        {
            {
                object[] args ;
        
                args = new object [2] ;

                args[0]  = sender ;
                args[1]  = e ;
                this.GetPropertyChanged ().Invoke (args) ;
            }
            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Returns the raw native proxy pointer held by the handle. It relies on m_proxy having
        /// been created, which the constructor ensures by going through ProxyHandle.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord06*
        GetProxy ()
        {
            Jaltevio.Interop.Template.NativeTemplateRecord06* ret ;

            ret = m_proxy.Proxy () ;
            GC.KeepAlive (this) ;

            return ret ;
        }

        /// <summary>
        /// Creates the handle on first access and returns the same instance afterwards. It is
        /// hidden from designers and debuggers and marked read-only.
        /// </summary>
        [Browsable(false)]
        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [ReadOnly (true)]
        public virtual SafeProxyHandle
        ProxyHandle { get {
            if (m_proxy == null)
                m_proxy = new Jaltevio.Interop.Template.KeyCollectionHandle () ;
            return m_proxy ;
        } }

        /// <summary>
        /// Runs Library.Initialize once, before any instance is created or any static member is
        /// used.
        /// </summary>
        static
        KeyCollection ()
        {
            Library.Initialize () ;
        }

        /// <summary>
        /// Builds the native proxy for an unmanaged collection, binding it to this instance, and
        /// starts with the dirty flag cleared.
        /// </summary>
        internal unsafe
        KeyCollection (Jaltevio_.System.Template.UnmanagedCollection* unmanagedObject)
        {
            Jaltevio.Interop.Template.NativeTemplateRecord06* proxy ;

            m_dirty = false ;

            {
                NativeTemplateRecord06* storage ;

                // Raw storage for the proxy. The same size, 160, must be passed to delete when
                // freeing it.
                storage = (NativeTemplateRecord06*)Module1.@new (160) ;

                try {
                    // If allocation returned null, no proxy is created and the handle ends up
                    // holding null.
                    if (storage != null)
                        proxy = Module1.CreateKeyCollectionProxy (storage, this, unmanagedObject, 1) ;
                    else
                        proxy = null ;
                }
                catch {
                    // If proxy creation throws, the storage is freed here and the exception is
                    // rethrown. Nothing leaks, and the handle is never assigned.
                    if (storage != null)
                        Module1.delete ((void*)storage, 160) ;

                    throw ;
                }
            }

            // Reading ProxyHandle creates the handle lazily before the pointer is stored in it.
            this.ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy ;

            GC.KeepAlive (this) ;
        }

        /// <summary>
        /// Forward-only cursor over the collection by index. It fails fast once the collection is
        /// marked dirty or its generation moves on.
        /// </summary>
        internal class
        Enumerator : global::System.Collections.Generic.IEnumerator<Jaltevio.ObjectSets.Key>
        {
            /// <summary>
            /// m_index starts at -1, before the first item. m_count is fixed when the enumerator is
            /// created and is not re-read.
            /// </summary>
            private int m_index;
            private int m_count;
            private int m_generation;
            private Jaltevio.ObjectSets.KeyCollection m_collection;

            /// <summary>
            /// Snapshots the collection's Count and current generation at creation.
            /// </summary>
            public
            Enumerator (Jaltevio.ObjectSets.KeyCollection collection)
            {
                m_index = - 1 ;
                m_count = collection.Count ;
                m_generation = collection.m_generation;
                m_collection = collection ;
            }

            Jaltevio.ObjectSets.Key
            global::System.Collections.Generic.IEnumerator<Jaltevio.ObjectSets.Key>.Current { get {
                return this.GetCurrent () ;
            } }

            /// <summary>
            /// Non-generic Current returns the same key as the typed Current, boxed to object.
            /// </summary>
            public virtual object
            Current { get {
                object ret ;

                ret = this.GetCurrent () ;
                return ret ;
            } }

            /// <summary>
            /// Advances the index and reports whether it is still inside the snapshot count. The
            /// result is marshalled as a single byte.
            /// </summary>
            [return : MarshalAs (UnmanagedType.U1)] public virtual bool
            MoveNext ()
            {
                // The staleness check comes before the index advances, so a stale enumerator
                // throws without moving.
                if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                    throw new InvalidOperationException () ;
                else {
                    int ret ;
                    int i ;

                    // Example with count 2: successive calls give indexes 0, 1 and 2, returning
                    // true, true, then false. Further calls keep increasing the index and keep
                    // returning false.
                    i = ++m_index ;
                    if (i < m_count)
                        ret = 1 ;
                    else
                        ret = 0 ;

                    return ret != 0 ;
                }
            }

            /// <summary>
            /// Rewinds to before the first item without re-reading Count or the generation. A stale
            /// enumerator stays stale after Reset.
            /// </summary>
            public virtual void
            Reset ()
            {
                m_index = - 1 ;
            }

            /// <summary>
            /// Returns the key at the current index, after checking both the position and whether
            /// the collection has changed.
            /// </summary>
            private Jaltevio.ObjectSets.Key
            GetCurrent ()
            {
                int index ;
                bool expected ;

                expected = true ;
                index = m_index ;
                // Throws before the first MoveNext and after the end has been passed.
                if (index < 0 || index >= m_count)
                    throw new InvalidOperationException () ;
                else {
                    Jaltevio.ObjectSets.Key ret ;
                    Jaltevio.ObjectSets.KeyCollection collection ;

                    collection = m_collection;
                    // Because expected is true, this throws when the collection is dirty or its
                    // generation no longer matches the snapshot.
                    if (collection.m_dirty == expected || collection.m_generation != m_generation)
                        throw new InvalidOperationException () ;
                    else {
                        // The key is fetched through the collection's indexer at each read rather
                        // than cached.
                        ret = collection[index] ;

                        GC.KeepAlive (this) ;
                        return ret ;
                    }
                }
            }

            /// <summary>
            /// Holds no resources, so disposal has nothing to release.
            /// </summary>
            protected virtual void
            Dispose ([MarshalAs (UnmanagedType.U1)] bool disposing)
            {
            }

            /// <summary>
            /// Calls Dispose(true) and then suppresses finalization.
            /// </summary>
            public void
            Dispose ()
            {
                this.Dispose (true) ;
                GC.SuppressFinalize (this) ;
                GC.KeepAlive (this) ;
            }
        }
    }
} /* Jaltevio.ObjectSets */

namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed handle for this collection's proxy pointer.
    /// </summary>
    internal class KeyCollectionHandle : SafeProxyHandle
    {
        /// <summary>
        /// Reinterprets the stored Handle as a NativeTemplateRecord06 pointer, without any checks.
        /// </summary>
        internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord06* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord06*)Handle; }
    }
} /* Jaltevio.Interop.Template */

namespace Jaltevio.ObjectSets
{
    /// <summary>
    /// Empty registration type that implements IConversionRegistration for IKeyCollection.
    /// </summary>
    internal class IKeyCollectionRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
} /* Jaltevio.ObjectSets */

namespace Jaltevio.ObjectSets
{
    /// <summary>
    /// Empty registration type that implements IConversionRegistration.
    /// </summary>
    internal class IKeyVectorAttributeRegistration : Jaltevio.Interop.IConversionRegistration
    {
    }
} /* Jaltevio.ObjectSets */
