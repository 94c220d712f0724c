/*
 * Presents a native writer collection as a managed collection of IWriter with eight collection
 * events. The constructor builds a 160-byte native proxy around the native object and this
 * instance, and keeps its pointer in a handle created on first access. Each event keeps its
 * handlers in a WeakMulticastDelegate created on first use. It subscribes the native proxy when an
 * add finds the list's bool value false, and unsubscribes when a remove turns that value from true
 * to false. The raise_ methods pass sender and arguments to the handlers. Enumeration is guarded
 * by m_dirty and m_generation: an Enumerator captures the generation and throws once the flag is
 * set or the generation has moved on.
 */
using System;
using System.Security;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Security.AccessControl;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio_.System;
using Jaltevio_.Interop;

namespace Jaltevio.IO
{
    public partial class WriterCollection : ICollectionEvents, IWriterCollection, IProxyContainer, IDisposable
    {
        /// <summary>
        /// Created on the first read of ProxyHandle, which happens in the constructor; GetProxy and
        /// every event accessor read the native proxy pointer from it directly.
        /// </summary>
        private Jaltevio.Interop.Template.WriterProxyHandle2 m_proxy = default;
        /// <summary>
        /// When set, every existing enumerator throws on its next MoveNext or Current. The next
        /// GetEnumerator or GetUntypedEnumerator call clears it and moves m_generation on.
        /// </summary>
        private bool m_dirty = default;
        /// <summary>
        /// Each Enumerator copies this value when it is created and stays usable only while the two
        /// are equal.
        /// </summary>
        private int m_generation;
        /// <summary>
        /// Handler lists for the eight events, each left null until its Get method first runs.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdding = default;
        private WeakMulticastDelegate m_ItemAdded = default;
        private WeakMulticastDelegate m_ItemChanging = default;
        private WeakMulticastDelegate m_ItemChanged = default;
        private WeakMulticastDelegate m_ItemRemoving = default;
        private WeakMulticastDelegate m_ItemRemoved = default;
        private WeakMulticastDelegate m_Clearing = default;
        private WeakMulticastDelegate m_Cleared = default;

        /// <summary>
        /// Runs once before the type is first used, so Library.Initialize precedes any proxy
        /// construction here.
        /// </summary>
        static WriterCollection()
        {
            Library.Initialize();
        }
        /// <summary>
        /// Allocates 160 bytes natively and builds the proxy there with this instance and the
        /// native object. It frees the block only if construction throws, then stores the pointer
        /// through ProxyHandle.
        /// </summary>
        internal unsafe WriterCollection(Jaltevio_.System.Template.NativeWriterCollection* unmanagedObject) : base()
        {
            this.m_dirty = false;
            Jaltevio.Interop.Template.NativeTemplateRecord28* result = default;
            Jaltevio.Interop.Template.NativeTemplateRecord28* tmp = ((Jaltevio.Interop.Template.NativeTemplateRecord28*)(Module1.@new(160UL)));
            try
            {
                if (tmp != null)
                {
                    result = Module1.ConstructWriterCollectionProxy(tmp, this, unmanagedObject, true);
                }
                else
                {
                    // A null allocation leaves result null, so the handle is given a null pointer
                    // and no native proxy exists.
                    result = default;
                }
            }
            catch 
            {
                // Freed before rethrowing, so a failed proxy construction does not leave the
                // 160-byte block allocated.
                Module1.delete(tmp, 160UL);
                throw;
            }
            this.ProxyHandle.Handle = ((Jaltevio_.Interop.IProxy*)(result));
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Copies items 0 up to Count - 1 into array, starting at array slot index.
        /// For example, with index 2 and Count 3, items 0, 1 and 2 go to array[2], array[3] and
        /// array[4].
        /// </summary>
        public virtual void CopyTo(IWriter[] array, int index)
        {
            int i = default;
            int count = this.Count;
            i = 0;
            // An empty collection copies nothing and throws no exception. Argument checks are
            // left to the array indexer and this[].
            if ((i < count))
            {
                // The offset moves the target position so it starts at index when i starts at 0.
                int offset = (index);
                // Count is read once before the loop, so the loop runs exactly that many times.
                // For example, Count 3 gives three passes with i = 0, 1 and 2.
                do
                {
                    array[(offset + i)] = this[i];
                    i = (i + 1);
                }
                while ((i < count));
            }
        }
        /// <summary>
        /// Always false, so callers treat the collection as modifiable.
        /// </summary>
        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Clears the dirty flag so that the new enumerator can run until the flag is set again; a
        /// change before it moves m_generation on, so older enumerators stay invalid.
        /// </summary>
        public virtual IEnumerator<IWriter> GetEnumerator()
        {
            if (this.m_dirty)
                this.m_generation++;
            this.m_dirty = false;
            return new Enumerator(this);
        }
        public virtual IEnumerator GetUntypedEnumerator()
        {
            // Same generation step as GetEnumerator, so typed and untyped enumerators follow one
            // validity rule.
            if (this.m_dirty)
                this.m_generation++;
            this.m_dirty = false;
            return new Enumerator(this);
        }
        /// <summary>
        /// The non-generic interface is routed through GetUntypedEnumerator, so a foreach over
        /// IEnumerable also advances the generation when the collection is dirty.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetUntypedEnumerator();
        }

        /// <summary>
        /// Creates the ItemAdding list on first use, so the add, remove and raise paths never work
        /// with a null list.
        /// </summary>
        private WeakMulticastDelegate GetItemAdding()
        {
            if ((this.m_ItemAdding is null)) {
                this.m_ItemAdding = new WeakMulticastDelegate();
            }
            return this.m_ItemAdding;
        }
        public virtual unsafe event CollectionEventHandler ItemAdding
        {
            add
            {
                bool hadHandlers = default;
                // hadHandlers takes the list's bool value before the add. Only when it was false
                // is the native ItemAdding subscription made, so further adds make no native call.
                hadHandlers = this.GetItemAdding();
                this.GetItemAdding().Add(value);
                if ((!(hadHandlers))) {
                    // m_proxy is read directly rather than through ProxyHandle; the constructor's
                    // ProxyHandle access has already created it.
                    Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                    // Keeps this instance reachable until the pointer has been read, before that
                    // pointer goes to native code.
                    GC.KeepAlive(this);
                    Module1.SubscribeItemAdding(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = default;
                // The bool value is compared before and after the remove. Only a change from true
                // to false unsubscribes natively; a remove while it was already false makes no
                // native call.
                hadHandlers = this.GetItemAdding();
                this.GetItemAdding().Remove(value);
                if ((hadHandlers == expected)) {
                    if ((!(this.GetItemAdding()))) {
                        Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemAdding(proxy);
                    }
                }
                GC.KeepAlive(this);
            }
        }
        [SpecialName]
        public virtual unsafe void raise_ItemAdding(object sender, ICollectionEventArgs e)
        {
            // Handlers are invoked with a two-element argument array holding sender and then e.
            object[] args = new object[2]{sender, e};
            this.GetItemAdding().Invoke(args);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate GetItemAdded()
        {
            if ((this.m_ItemAdded is null)) {
                this.m_ItemAdded = new WeakMulticastDelegate();
            }
            return this.m_ItemAdded;
        }
        public virtual unsafe event CollectionEventHandler ItemAdded
        {
            add
            {
                bool hadHandlers = default;
                // Same first-handler rule as ItemAdding, here driving the native ItemAdded
                // subscription.
                hadHandlers = this.GetItemAdded();
                this.GetItemAdded().Add(value);
                if ((!(hadHandlers))) {
                    Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemAdded(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = default;
                // Unsubscribes natively only when this remove takes the ItemAdded list's bool
                // value from true to false.
                hadHandlers = this.GetItemAdded();
                this.GetItemAdded().Remove(value);
                if ((hadHandlers == expected)) {
                    if ((!(this.GetItemAdded()))) {
                        Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemAdded(proxy);
                    }
                }
                GC.KeepAlive(this);
            }
        }
        [SpecialName]
        public virtual unsafe void raise_ItemAdded(object sender, ICollectionEventArgs e)
        {
            // Passes sender and e as one argument array, in that order, to the ItemAdded handlers.
            object[] args = new object[2]{sender, e};
            this.GetItemAdded().Invoke(args);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate GetItemChanging()
        {
            if ((this.m_ItemChanging is null)) {
                this.m_ItemChanging = new WeakMulticastDelegate();
            }
            return this.m_ItemChanging;
        }
        public virtual unsafe event CollectionEventHandler ItemChanging
        {
            add
            {
                bool hadHandlers = default;
                // The ItemChanging subscription follows the same rule: one native subscribe when
                // an add finds the list's bool value false.
                hadHandlers = this.GetItemChanging();
                this.GetItemChanging().Add(value);
                if ((!(hadHandlers))) {
                    Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemChanging(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = default;
                // Native unsubscribe happens only on a true-to-false change of the ItemChanging
                // list's bool value.
                hadHandlers = this.GetItemChanging();
                this.GetItemChanging().Remove(value);
                if ((hadHandlers == expected)) {
                    if ((!(this.GetItemChanging()))) {
                        Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemChanging(proxy);
                    }
                }
                GC.KeepAlive(this);
            }
        }
        [SpecialName]
        public virtual unsafe void raise_ItemChanging(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[2]{sender, e};
            this.GetItemChanging().Invoke(args);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate GetItemChanged()
        {
            if ((this.m_ItemChanged is null)) {
                this.m_ItemChanged = new WeakMulticastDelegate();
            }
            return this.m_ItemChanged;
        }
        public virtual unsafe event CollectionEventHandler ItemChanged
        {
            add
            {
                bool hadHandlers = default;
                // ItemChanged: native subscription is made once, when an add finds the list's bool
                // value false.
                hadHandlers = this.GetItemChanged();
                this.GetItemChanged().Add(value);
                if ((!(hadHandlers))) {
                    Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemChanged(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = default;
                // ItemChanged is unsubscribed natively only when the list goes from true to false
                // across this remove.
                hadHandlers = this.GetItemChanged();
                this.GetItemChanged().Remove(value);
                if ((hadHandlers == expected)) {
                    if ((!(this.GetItemChanged()))) {
                        Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemChanged(proxy);
                    }
                }
                GC.KeepAlive(this);
            }
        }
        [SpecialName]
        public virtual unsafe void raise_ItemChanged(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[2]{sender, e};
            this.GetItemChanged().Invoke(args);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate GetItemRemoving()
        {
            if ((this.m_ItemRemoving is null)) {
                this.m_ItemRemoving = new WeakMulticastDelegate();
            }
            return this.m_ItemRemoving;
        }
        public virtual unsafe event CollectionEventHandler ItemRemoving
        {
            add
            {
                bool hadHandlers = default;
                // ItemRemoving applies the same rule, so repeated adds do not repeat the native
                // subscribe call.
                hadHandlers = this.GetItemRemoving();
                this.GetItemRemoving().Add(value);
                if ((!(hadHandlers))) {
                    Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemRemoving(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = default;
                // A remove that leaves the ItemRemoving list true, or finds it already false,
                // makes no native call.
                hadHandlers = this.GetItemRemoving();
                this.GetItemRemoving().Remove(value);
                if ((hadHandlers == expected)) {
                    if ((!(this.GetItemRemoving()))) {
                        Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemRemoving(proxy);
                    }
                }
                GC.KeepAlive(this);
            }
        }
        [SpecialName]
        public virtual unsafe void raise_ItemRemoving(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[2]{sender, e};
            this.GetItemRemoving().Invoke(args);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate GetItemRemoved()
        {
            if ((this.m_ItemRemoved is null)) {
                this.m_ItemRemoved = new WeakMulticastDelegate();
            }
            return this.m_ItemRemoved;
        }
        public virtual unsafe event CollectionEventHandler ItemRemoved
        {
            add
            {
                bool hadHandlers = default;
                // ItemRemoved: a native subscribe happens only when the add finds the list's bool
                // value false.
                hadHandlers = this.GetItemRemoved();
                this.GetItemRemoved().Add(value);
                if ((!(hadHandlers))) {
                    Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeItemRemoved(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = default;
                // ItemRemoved is unsubscribed natively only on a true-to-false change across the
                // remove.
                hadHandlers = this.GetItemRemoved();
                this.GetItemRemoved().Remove(value);
                if ((hadHandlers == expected)) {
                    if ((!(this.GetItemRemoved()))) {
                        Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeItemRemoved(proxy);
                    }
                }
                GC.KeepAlive(this);
            }
        }
        [SpecialName]
        public virtual unsafe void raise_ItemRemoved(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[2]{sender, e};
            this.GetItemRemoved().Invoke(args);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate GetClearing()
        {
            if ((this.m_Clearing is null)) {
                this.m_Clearing = new WeakMulticastDelegate();
            }
            return this.m_Clearing;
        }
        public virtual unsafe event CollectionEventHandler Clearing
        {
            add
            {
                bool hadHandlers = default;
                // Clearing uses the same first-handler rule for its native subscription.
                hadHandlers = this.GetClearing();
                this.GetClearing().Add(value);
                if ((!(hadHandlers))) {
                    Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeClearing(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = default;
                // Clearing is unsubscribed natively only when this remove turns its list's bool
                // value from true to false.
                hadHandlers = this.GetClearing();
                this.GetClearing().Remove(value);
                if ((hadHandlers == expected)) {
                    if ((!(this.GetClearing()))) {
                        Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeClearing(proxy);
                    }
                }
                GC.KeepAlive(this);
            }
        }
        [SpecialName]
        public virtual unsafe void raise_Clearing(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[2]{sender, e};
            this.GetClearing().Invoke(args);
            GC.KeepAlive(this);
        }
        private WeakMulticastDelegate GetCleared()
        {
            if ((this.m_Cleared is null)) {
                this.m_Cleared = new WeakMulticastDelegate();
            }
            return this.m_Cleared;
        }
        public virtual unsafe event CollectionEventHandler Cleared
        {
            add
            {
                bool hadHandlers = default;
                // Cleared: one native subscribe, made when an add finds the list's bool value
                // false.
                hadHandlers = this.GetCleared();
                this.GetCleared().Add(value);
                if ((!(hadHandlers))) {
                    Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                    GC.KeepAlive(this);
                    Module1.SubscribeCleared(proxy);
                }
                GC.KeepAlive(this);
            }
            remove
            {
                bool expected = true;
                bool hadHandlers = default;
                // Cleared is unsubscribed natively only on a true-to-false change across this
                // remove.
                hadHandlers = this.GetCleared();
                this.GetCleared().Remove(value);
                if ((hadHandlers == expected)) {
                    if ((!(this.GetCleared()))) {
                        Jaltevio.Interop.Template.NativeTemplateRecord28* proxy = this.m_proxy.Proxy();
                        GC.KeepAlive(this);
                        Module1.UnsubscribeCleared(proxy);
                    }
                }
                GC.KeepAlive(this);
            }
        }
        [SpecialName]
        public virtual unsafe void raise_Cleared(object sender, ICollectionEventArgs e)
        {
            object[] args = new object[2]{sender, e};
            this.GetCleared().Invoke(args);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the proxy pointer from m_proxy; GC.KeepAlive holds this instance alive until the
        /// read is done.
        /// </summary>
        internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord28* GetProxy()
        {
            Jaltevio.Interop.Template.NativeTemplateRecord28* result = this.m_proxy.Proxy();
            GC.KeepAlive(this);
            return result;
        }
        [ReadOnly(true)]
        [Browsable(false)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public virtual SafeProxyHandle ProxyHandle
        {
            get
            {
                // Created on first read. Because the constructor reads ProxyHandle, m_proxy is set
                // before any event accessor dereferences it.
                if ((this.m_proxy == default))
                {
                    this.m_proxy = new Jaltevio.Interop.Template.WriterProxyHandle2();
                }
                return this.m_proxy;
            }
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Clearing the handle is the only work on the explicit path; Dispose(false) leaves
                // it as it is.
                this.ProxyHandle.Handle = default;
                GC.KeepAlive(this);
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            // Suppresses finalization once explicit disposal has run.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Walks the collection by index through its indexer. The count and generation are fixed
        /// when the enumerator is created.
        /// </summary>
        internal class Enumerator : IEnumerator<IWriter>
        {
            private int m_index = default;
            private int m_count = default;
            private int m_generation;
            private WriterCollection m_collection = default;
            public Enumerator(WriterCollection collection) : base()
            {
                // Starts before the first item, so Current throws until MoveNext has been called
                // once.
                this.m_index = (-1);
                // Captured once. With a count of 3, MoveNext returns true for indexes 0, 1 and 2
                // and false from index 3 on.
                this.m_count = collection.Count;
                this.m_generation = collection.m_generation;
                this.m_collection = collection;
            }
            IWriter IEnumerator<IWriter>.Current
            {
                get
                {
                    return this.GetCurrent();
                }
            }
            public virtual object Current
            {
                get
                {
                    return this.GetCurrent();
                }
            }
            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                // Validity is checked before advancing. A set m_dirty flag, or a generation moved
                // on by a GetEnumerator call after a change, makes every later call throw.
                if ((this.m_collection.m_dirty == true || this.m_collection.m_generation != m_generation))
                    throw new InvalidOperationException();
                int next = default;
                next = (this.m_index + 1);
                this.m_index = next;
                // The index keeps growing on each call past the end, so MoveNext keeps returning
                // false there.
                return ((next < this.m_count) ? true : false);
            }
            public virtual void Reset()
            {
                // Rewinds only the index; the captured count and generation stay, so an enumerator
                // that was invalidated stays invalid after Reset.
                this.m_index = (-1);
            }
            private IWriter GetCurrent()
            {
                bool dirtyValue = true;
                int index = default;
                int count = default;
                index = this.m_index;
                // Current is valid only while the index is between 0 and the captured count minus
                // 1 and the collection is unchanged. Index -1 before the first MoveNext, or index
                // equal to the count after the last, both throw.
                if ((index >= 0)) {
                    count = this.m_count;
                    if ((index < count)) {
                        WriterCollection collection = default;
                        collection = this.m_collection;
                        if ((collection.m_dirty != dirtyValue && collection.m_generation == m_generation)) {
                            IWriter item = default;
                            // Reads the item through the collection's indexer on each access, so
                            // every Current call queries the collection again.
                            item = collection[index];
                            GC.KeepAlive(this);
                            return item;
                        }
                    }
                }
                throw new InvalidOperationException();
            }
            /// <summary>
            /// The enumerator holds nothing to release, so both dispose paths do no work of their
            /// own.
            /// </summary>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }
            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
        }
    }
}
namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Typed view over SafeProxyHandle: Proxy casts the stored handle to the native record pointer
    /// used by WriterCollection.
    /// </summary>
    internal class WriterProxyHandle2 : SafeProxyHandle
    {
        internal unsafe NativeTemplateRecord28* Proxy() { return (NativeTemplateRecord28*)Handle; }
    }
}

namespace Jaltevio.IO
{
    internal class IWriterCollectionRegistration : IConversionRegistration
    {
    }
}
