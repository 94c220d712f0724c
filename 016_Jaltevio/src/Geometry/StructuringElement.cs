/*
 * Presents a native structuring element as a managed, writable collection of ICoordinates, with
 * change events and a default thumbnail. Two fields shared with the nested Enumerator guard
 * enumeration: m_dirty and m_generation. Asking for an enumerator while the collection is dirty
 * bumps the generation, and any enumerator that then sees a different generation or a set dirty
 * flag throws. Each collection and property event keeps a lazily created WeakMulticastDelegate
 * list. The list's bool value before a subscription decides whether the native notification is
 * connected through the proxy pointer, and a true-to-false change on removal disconnects it.
 * Thumbnails come from one embedded bitmap, and Dispose clears the native handle.
 */
namespace Jaltevio.Geometry
{
    /// <summary>
    /// Represents a structuring element made of a collection of coordinates.
    /// </summary>
    public partial class StructuringElement : global::Jaltevio . Interop.IProxyContainer, IStructuringElement, ICoordinatesCollection, global::Jaltevio . System.IPropertyChangeEvents, global::Jaltevio . System.IExtendedPropertiesContainer, global::Jaltevio . System.Serialization.Binary.ISerializable, global::Jaltevio . Preview.IThumbnailsProvider, global::System.IDisposable
    {
        /// <summary>
        /// Enumerates the coordinates of a structuring element.
        /// </summary>
        internal class Enumerator : global::System.Collections.Generic.IEnumerator<ICoordinates>
        {
            /// <summary>
            /// Position of the enumerator; -1 means before the first item, so the first MoveNext
            /// lands on 0.
            /// </summary>
            private int m_index;
            /// <summary>
            /// Item count captured once at construction; later growth or shrinking of the
            /// collection does not change how far enumeration runs, which is why the generation
            /// check matters.
            /// </summary>
            private int m_count;
            /// <summary>
            /// Copy of the collection's generation at construction; MoveNext and GetCurrent compare
            /// it with the live value and throw once the two differ.
            /// </summary>
            private int m_generation;
            private StructuringElement m_collection;

            /// <inheritdoc/>
            global::Jaltevio.Geometry.ICoordinates global::System.Collections.Generic.IEnumerator<global::Jaltevio.Geometry.ICoordinates>.Current
            {
                // Typed and untyped Current both route through GetCurrent, so they apply the same
                // bounds and staleness checks.
                get
                {
                    return GetCurrent();
                }
            }

            /// <inheritdoc/>
            public virtual object Current
            {
                get
                {
                    return GetCurrent();
                }
            }

            /// <inheritdoc/>
            public Enumerator(StructuringElement collection)
            {
                m_index = -1;
                m_count = collection.Count;
                // An enumerator built directly while m_dirty is set throws on its first MoveNext;
                // GetEnumerator and GetUntypedEnumerator clear the flag before constructing one.
                m_generation = collection.m_generation;
                m_collection = collection;
            }

            /// <inheritdoc/>
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                checked
                {
                    // Throws InvalidOperationException when the collection is marked dirty or its
                    // generation has moved on; the check runs before the index moves, so a failed
                    // call leaves m_index unchanged.
                    if (m_collection.m_dirty || m_collection.m_generation != m_generation)
                    {
                        throw new global::System.InvalidOperationException();
                    }
                    // With m_count 3, successive calls move m_index to 0, 1 and 2 returning true,
                    // then to 3 returning false; further calls keep incrementing and keep
                    // returning false, and the checked block turns an increment past int.MaxValue
                    // into an OverflowException.
                    int index = m_index + 1;
                    m_index = index;
                    return (byte)((index < m_count) ? 1 : 0) != 0;
                }
            }

            /// <inheritdoc/>
            public virtual void Reset()
            {
                // Reset rewinds only the index; the captured count and generation stay, so a reset
                // enumerator over a changed collection still throws.
                m_index = -1;
            }

            /// <summary>Gets the current item being pointed at.</summary>
            private ICoordinates GetCurrent()
            {
                int index = m_index;
                // Reading before the first MoveNext (index -1) or past the end (index m_count or
                // more) throws, as does any read after the collection was marked dirty or given a
                // new generation.
                if (index >= 0 && index < m_count && !m_collection.m_dirty && m_collection.m_generation == m_generation)
                {
                    StructuringElement collection = m_collection;
                    // The item is fetched through the collection's indexer on every read rather
                    // than cached in the enumerator.
                    return collection[index];
                }
                throw new global::System.InvalidOperationException();
            }

            /// <inheritdoc/>
            protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
            {
            }

            /// <summary>
            /// Dispose(bool) has an empty body, so disposing an enumerator only suppresses
            /// finalization and changes none of its fields.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                global::System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Handle to the native object, created with the instance; ProxyHandle recreates it if the
        /// field is ever null, while GetProxy and the event accessors read the field directly.
        /// </summary>
        private Interop.Template.StructuringElementHandle m_proxy = new Interop.Template.StructuringElementHandle();
        /// <summary>
        /// ThumbnailNames returns the static collection, so every StructuringElement hands out the
        /// same instance, filled by the static constructor.
        /// </summary>
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.Browsable(false)]
        public virtual global::Jaltevio . System.ILIStringCollection ThumbnailNames
        {
            get
            {
                return m_previewNames;
            }
        }

        /// <inheritdoc/>
        public virtual void CopyTo(global::Jaltevio . Geometry.ICoordinates[] a, int index)
        {
            // Inside checked, an overflow of offset + i throws OverflowException; a too short
            // array raises the runtime's index exception after earlier slots were already written,
            // and a null array fails only when Count is above zero.
            checked
            {
                // Count is read once; every item from 0 up to that count is copied, starting at
                // slot index of the array, and nothing is copied when the collection is empty.
                int count = Count;
                int i = 0;
                if (i < count)
                {
                    // The destination slot is i plus index, so source item 0 lands at a[index];
                    // with index 2 and count 5, items 0..4 go to a[2..6].
                    int offset = index;
                    do
                    {
                        a[offset + i] = this[i];
                        i++;
                    }
                    while (i < count);
                }
            }
        }

        /// <inheritdoc/>
        public virtual bool IsReadOnly
        {
            // Always false, whatever the collection holds.
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        /// <inheritdoc/>
        public virtual global::System.Collections.Generic.IEnumerator<global::Jaltevio . Geometry.ICoordinates> GetEnumerator()
        {
            // A dirty collection gets a new generation here, which invalidates every enumerator
            // created earlier; clearing m_dirty afterwards lets the new enumerator run. When the
            // collection is not dirty, older enumerators stay valid next to the new one.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        /// <inheritdoc/>
        public virtual global::System.Collections.IEnumerator GetUntypedEnumerator()
        {
            // Same generation bump and flag reset as the generic GetEnumerator, returned through
            // the untyped interface.
            if (m_dirty)
                m_generation++;
            m_dirty = false;
            return new Enumerator(this);
        }

        /// <summary>
        /// The non-generic IEnumerable.GetEnumerator routes here, so foreach over the untyped
        /// interface gets the same staleness checks.
        /// </summary>
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return GetUntypedEnumerator();
        }

        /// <summary>
        /// Shared with Enumerator: while true, MoveNext and Current throw; the next GetEnumerator
        /// or GetUntypedEnumerator call clears it and advances m_generation.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Incremented when an enumerator is requested while m_dirty is set; enumerators holding
        /// the old value fail from then on.
        /// </summary>
        private int m_generation;
        /// <summary>
        /// Handler list for ItemAdding, left null until GetItemAdding first creates it.
        /// </summary>
        private global::Jaltevio . System.WeakMulticastDelegate m_ItemAdding;

        /// <summary>
        /// Creates the list on first call, so add, remove and raise all allocate it if needed and
        /// never see null.
        /// </summary>
        private global::Jaltevio . System.WeakMulticastDelegate GetItemAdding()
        {
            if (m_ItemAdding == null)
            {
                m_ItemAdding = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_ItemAdding;
        }

        /// <inheritdoc/>
        public virtual unsafe event global::Jaltevio . System.Collections.CollectionEventHandler ItemAdding
        {
            add
            {
                // The list's bool value is read before Add, and the native ItemAdding hook is
                // connected through the proxy pointer only when that earlier value was false.
                bool hadHandlers = GetItemAdding();
                global::Jaltevio . System.WeakMulticastDelegate itemAdding = GetItemAdding();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                itemAdding.Add(handler);
                if (!hadHandlers)
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.ConnectItemAdding((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
            remove
            {
                // Disconnects the native hook only when the list's bool value was true before
                // Remove and false after it; every other combination leaves the native side
                // untouched.
                bool expected = true;
                bool hadHandlers = GetItemAdding();
                global::Jaltevio . System.WeakMulticastDelegate itemAdding = GetItemAdding();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                itemAdding.Remove(handler);
                if (hadHandlers == expected && !GetItemAdding())
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.DisconnectItemAdding((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemAdding(object sender, global::Jaltevio . System.Collections.ICollectionEventArgs e)
        {
            // Sender and arguments are packed into a two-element array for the list's Invoke;
            // because the list is created on demand, raising with no subscribers still allocates
            // it.
            GetItemAdding().Invoke(new object[2] { sender, e });
        }

        private global::Jaltevio . System.WeakMulticastDelegate m_ItemAdded;

        private global::Jaltevio . System.WeakMulticastDelegate GetItemAdded()
        {
            if (m_ItemAdded == null)
            {
                m_ItemAdded = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_ItemAdded;
        }

        /// <inheritdoc/>
        public virtual unsafe event global::Jaltevio . System.Collections.CollectionEventHandler ItemAdded
        {
            add
            {
                // Same rule as ItemAdding: the value before Add decides whether ConnectItemAdded
                // is called with the proxy pointer.
                bool hadHandlers = GetItemAdded();
                global::Jaltevio . System.WeakMulticastDelegate itemAdded = GetItemAdded();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                itemAdded.Add(handler);
                if (!hadHandlers)
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.ConnectItemAdded((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetItemAdded();
                global::Jaltevio . System.WeakMulticastDelegate itemAdded = GetItemAdded();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                itemAdded.Remove(handler);
                // ItemAdded is disconnected natively only on a true-before, false-after change of
                // the list's value.
                if (hadHandlers == expected && !GetItemAdded())
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.DisconnectItemAdded((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemAdded(object sender, global::Jaltevio . System.Collections.ICollectionEventArgs e)
        {
            GetItemAdded().Invoke(new object[2] { sender, e });
        }

        private global::Jaltevio . System.WeakMulticastDelegate m_ItemChanging;

        private global::Jaltevio . System.WeakMulticastDelegate GetItemChanging()
        {
            if (m_ItemChanging == null)
            {
                m_ItemChanging = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_ItemChanging;
        }

        /// <inheritdoc/>
        public virtual unsafe event global::Jaltevio . System.Collections.CollectionEventHandler ItemChanging
        {
            add
            {
                // ItemChanging uses the same before-Add check to decide on ConnectItemChanging.
                bool hadHandlers = GetItemChanging();
                global::Jaltevio . System.WeakMulticastDelegate itemChanging = GetItemChanging();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                itemChanging.Add(handler);
                if (!hadHandlers)
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.ConnectItemChanging((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetItemChanging();
                global::Jaltevio . System.WeakMulticastDelegate itemChanging = GetItemChanging();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                itemChanging.Remove(handler);
                // The native ItemChanging hook is dropped only when this removal turns the list's
                // value from true to false.
                if (hadHandlers == expected && !GetItemChanging())
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.DisconnectItemChanging((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemChanging(object sender, global::Jaltevio . System.Collections.ICollectionEventArgs e)
        {
            GetItemChanging().Invoke(new object[2] { sender, e });
        }

        private global::Jaltevio . System.WeakMulticastDelegate m_ItemChanged;

        private global::Jaltevio . System.WeakMulticastDelegate GetItemChanged()
        {
            if (m_ItemChanged == null)
            {
                m_ItemChanged = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_ItemChanged;
        }

        /// <inheritdoc/>
        public virtual unsafe event global::Jaltevio . System.Collections.CollectionEventHandler ItemChanged
        {
            add
            {
                // ItemChanged uses the same before-Add check to decide on ConnectItemChanged.
                bool hadHandlers = GetItemChanged();
                global::Jaltevio . System.WeakMulticastDelegate itemChanged = GetItemChanged();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                itemChanged.Add(handler);
                if (!hadHandlers)
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.ConnectItemChanged((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetItemChanged();
                global::Jaltevio . System.WeakMulticastDelegate itemChanged = GetItemChanged();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                itemChanged.Remove(handler);
                if (hadHandlers == expected && !GetItemChanged())
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.DisconnectItemChanged((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemChanged(object sender, global::Jaltevio . System.Collections.ICollectionEventArgs e)
        {
            GetItemChanged().Invoke(new object[2] { sender, e });
        }

        private global::Jaltevio . System.WeakMulticastDelegate m_ItemRemoving;

        private global::Jaltevio . System.WeakMulticastDelegate GetItemRemoving()
        {
            if (m_ItemRemoving == null)
            {
                m_ItemRemoving = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_ItemRemoving;
        }

        /// <inheritdoc/>
        public virtual unsafe event global::Jaltevio . System.Collections.CollectionEventHandler ItemRemoving
        {
            add
            {
                // ItemRemoving uses the same before-Add check to decide on ConnectItemRemoving.
                bool hadHandlers = GetItemRemoving();
                global::Jaltevio . System.WeakMulticastDelegate itemRemoving = GetItemRemoving();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                itemRemoving.Add(handler);
                if (!hadHandlers)
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.ConnectItemRemoving((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetItemRemoving();
                global::Jaltevio . System.WeakMulticastDelegate itemRemoving = GetItemRemoving();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                itemRemoving.Remove(handler);
                if (hadHandlers == expected && !GetItemRemoving())
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.DisconnectItemRemoving((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemRemoving(object sender, global::Jaltevio . System.Collections.ICollectionEventArgs e)
        {
            GetItemRemoving().Invoke(new object[2] { sender, e });
        }

        private global::Jaltevio . System.WeakMulticastDelegate m_ItemRemoved;

        private global::Jaltevio . System.WeakMulticastDelegate GetItemRemoved()
        {
            if (m_ItemRemoved == null)
            {
                m_ItemRemoved = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_ItemRemoved;
        }

        /// <inheritdoc/>
        public virtual unsafe event global::Jaltevio . System.Collections.CollectionEventHandler ItemRemoved
        {
            add
            {
                // ItemRemoved uses the same before-Add check to decide on ConnectItemRemoved.
                bool hadHandlers = GetItemRemoved();
                global::Jaltevio . System.WeakMulticastDelegate itemRemoved = GetItemRemoved();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                itemRemoved.Add(handler);
                if (!hadHandlers)
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.ConnectItemRemoved((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetItemRemoved();
                global::Jaltevio . System.WeakMulticastDelegate itemRemoved = GetItemRemoved();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                itemRemoved.Remove(handler);
                if (hadHandlers == expected && !GetItemRemoved())
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.DisconnectItemRemoved((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ItemRemoved(object sender, global::Jaltevio . System.Collections.ICollectionEventArgs e)
        {
            GetItemRemoved().Invoke(new object[2] { sender, e });
        }

        private global::Jaltevio . System.WeakMulticastDelegate m_Clearing;

        private global::Jaltevio . System.WeakMulticastDelegate GetClearing()
        {
            if (m_Clearing == null)
            {
                m_Clearing = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_Clearing;
        }

        /// <inheritdoc/>
        public virtual unsafe event global::Jaltevio . System.Collections.CollectionEventHandler Clearing
        {
            add
            {
                // Clearing uses the same before-Add check to decide on ConnectClearing.
                bool hadHandlers = GetClearing();
                global::Jaltevio . System.WeakMulticastDelegate clearing = GetClearing();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                clearing.Add(handler);
                if (!hadHandlers)
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.ConnectClearing((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetClearing();
                global::Jaltevio . System.WeakMulticastDelegate clearing = GetClearing();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                clearing.Remove(handler);
                if (hadHandlers == expected && !GetClearing())
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.DisconnectClearing((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Clearing(object sender, global::Jaltevio . System.Collections.ICollectionEventArgs e)
        {
            GetClearing().Invoke(new object[2] { sender, e });
        }

        private global::Jaltevio . System.WeakMulticastDelegate m_Cleared;

        private global::Jaltevio . System.WeakMulticastDelegate GetCleared()
        {
            if (m_Cleared == null)
            {
                m_Cleared = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_Cleared;
        }

        /// <inheritdoc/>
        public virtual unsafe event global::Jaltevio . System.Collections.CollectionEventHandler Cleared
        {
            add
            {
                // Cleared uses the same before-Add check to decide on ConnectCleared.
                bool hadHandlers = GetCleared();
                global::Jaltevio . System.WeakMulticastDelegate cleared = GetCleared();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                cleared.Add(handler);
                if (!hadHandlers)
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.ConnectCleared((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetCleared();
                global::Jaltevio . System.WeakMulticastDelegate cleared = GetCleared();
                global::Jaltevio . System.Collections.CollectionEventHandler handler = value;
                cleared.Remove(handler);
                if (hadHandlers == expected && !GetCleared())
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.DisconnectCleared((Interop.Template.NativeTemplateRecord20*)proxy);
                }
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_Cleared(object sender, global::Jaltevio . System.Collections.ICollectionEventArgs e)
        {
            GetCleared().Invoke(new object[2] { sender, e });
        }

        private global::Jaltevio . System.WeakMulticastDelegate m_PropertyChanging;

        private global::Jaltevio . System.WeakMulticastDelegate GetPropertyChanging()
        {
            if (m_PropertyChanging == null)
            {
                m_PropertyChanging = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_PropertyChanging;
        }

        /// <inheritdoc/>
        public virtual unsafe event global::Jaltevio . System.PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // Unlike the collection events, the property events pass the proxy pointer uncast
                // to StructuringElement-specific connect functions; the before-Add check is the
                // same.
                bool hadHandlers = GetPropertyChanging();
                global::Jaltevio . System.WeakMulticastDelegate propertyChanging = GetPropertyChanging();
                global::Jaltevio . System.PropertyChangingEventHandler handler = value;
                propertyChanging.Add(handler);
                if (!hadHandlers)
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.ConnectStructuringElementPropertyChanging(proxy);
                }
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetPropertyChanging();
                global::Jaltevio . System.WeakMulticastDelegate propertyChanging = GetPropertyChanging();
                global::Jaltevio . System.PropertyChangingEventHandler handler = value;
                propertyChanging.Remove(handler);
                // The native property-changing hook is removed only when this removal turns the
                // list's value from true to false.
                if (hadHandlers == expected && !GetPropertyChanging())
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.DisconnectStructuringElementPropertyChanging(proxy);
                }
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanging(object sender, global::Jaltevio . System.IPropertyChangingEventArgs e)
        {
            GetPropertyChanging().Invoke(new object[2] { sender, e });
        }

        private global::Jaltevio . System.WeakMulticastDelegate m_PropertyChanged;

        private global::Jaltevio . System.WeakMulticastDelegate GetPropertyChanged()
        {
            if (m_PropertyChanged == null)
            {
                m_PropertyChanged = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_PropertyChanged;
        }

        /// <inheritdoc/>
        public virtual unsafe event global::Jaltevio . System.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                bool hadHandlers = GetPropertyChanged();
                global::Jaltevio . System.WeakMulticastDelegate propertyChanged = GetPropertyChanged();
                global::Jaltevio . System.PropertyChangedEventHandler handler = value;
                propertyChanged.Add(handler);
                if (!hadHandlers)
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.ConnectStructuringElementPropertyChanged(proxy);
                }
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = GetPropertyChanged();
                global::Jaltevio . System.WeakMulticastDelegate propertyChanged = GetPropertyChanged();
                global::Jaltevio . System.PropertyChangedEventHandler handler = value;
                propertyChanged.Remove(handler);
                if (hadHandlers == expected && !GetPropertyChanged())
                {
                    Interop.Template.NativeTemplateRecord05* proxy = m_proxy.Proxy();
                    Module1.DisconnectStructuringElementPropertyChanged(proxy);
                }
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_PropertyChanged(object sender, global::Jaltevio . System.IPropertyChangedEventArgs e)
        {
            // Same two-element argument array as the other raise methods, sent to the
            // PropertyChanged list.
            GetPropertyChanged().Invoke(new object[2] { sender, e });
        }

        /// <summary>
        /// Reads m_proxy directly rather than through ProxyHandle, so it never recreates a missing
        /// handle; the result is whatever pointer the handle holds, cast by Proxy().
        /// </summary>
        internal unsafe Interop.Template.NativeTemplateRecord05* GetProxy()
        {
            Interop.Template.NativeTemplateRecord05* result = m_proxy.Proxy();
            return result;
        }

        /// <inheritdoc/>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.ReadOnly(true)]
        public virtual global::Jaltevio . Interop.SafeProxyHandle ProxyHandle
        {
            // Recreates the handle if the field is null, so callers always get a handle object,
            // even though its native pointer may already have been cleared by Dispose or
            // ReleaseProxy.
            get
            {
                if (m_proxy == null)
                {
                    m_proxy = new Interop.Template.StructuringElementHandle();
                }
                return m_proxy;
            }
        }

        /// <summary>
        /// Clears the native pointer the same way Dispose(true) does; the handle object itself is
        /// kept.
        /// </summary>
        private unsafe void ReleaseProxy()
        {
            ProxyHandle.Handle = null;
        }

        /// <summary>
        /// Static, so one preview-name collection serves every instance.
        /// </summary>
        private static global::Jaltevio . System.ILIStringCollection m_previewNames;
        private global::Jaltevio . System.WeakMulticastDelegate m_ThumbnailsChanged;

        /// <inheritdoc/>
        public virtual global::Jaltevio . Images.IImageCollection Thumbnails(global::Jaltevio . System.ILIStringCollection ThumbnailNames, global::Jaltevio . Drawing.ISizeCollection sizes)
        {
            // Both parameters are ignored: one image built from the embedded resource named
            // StructuringElement is added to a fresh collection, and the as cast yields null if
            // that resource is missing or not a Bitmap.
            global::System.Drawing.Bitmap defaultPreviewNativeImage = Library.ResourceManager.GetObject("StructuringElement") as global::System.Drawing.Bitmap;
            global::Jaltevio . Images.IImageCollection result = Module1.CreateImageCollection();
            result.Add(Module1.CreateImageFromBitmap(defaultPreviewNativeImage));
            return result;
        }

        private global::Jaltevio . System.WeakMulticastDelegate GetThumbnailsChanged()
        {
            if (m_ThumbnailsChanged == null)
            {
                m_ThumbnailsChanged = new global::Jaltevio . System.WeakMulticastDelegate();
            }
            return m_ThumbnailsChanged;
        }

        /// <inheritdoc/>
        public virtual event global::Jaltevio . Preview.PreviewsChangedEventHandler ThumbnailsChanged
        {
            // Unlike the other events, ThumbnailsChanged is purely managed: subscribing and
            // unsubscribing never connect or disconnect anything native.
            add
            {
                GetThumbnailsChanged().Add(value);
            }
            remove
            {
                GetThumbnailsChanged().Remove(value);
            }
        }

        /// <inheritdoc/>
        [global::System.Runtime.CompilerServices.SpecialName]
        public virtual void raise_ThumbnailsChanged(object sender, global::Jaltevio . Preview.IPreviewsChangedEventArgs e)
        {
            // Forwards sender and arguments to the ThumbnailsChanged list, creating it first if
            // needed.
            GetThumbnailsChanged().Invoke(new object[2] { sender, e });
        }

        /// <summary>
        /// Runs once before the type is first used, so ThumbnailNames returns the filled collection
        /// from the first access.
        /// </summary>
        static StructuringElement()
        {
            m_previewNames = Module1.CreateLIStringCollection();
            m_previewNames.Add(new global::Jaltevio . System.LIString("StructuringElement.Thumbnail.Default"));
        }

        /// <inheritdoc/>
        protected virtual unsafe void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Only the disposing path clears the native handle; with false nothing happens.
            if (disposing)
            {
                ProxyHandle.Handle = null;
            }
        }

        public void Dispose()
        {
            // Clears the handle through Dispose(true), then suppresses finalization.
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
