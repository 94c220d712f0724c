/*
 * Wraps a native collection of IExtendedPropertiesReader items behind a managed proxy. The
 * internal constructor builds a 160-byte native proxy record and stores it in ProxyHandle, and
 * Dispose later clears that handle. Enumerators copy Count and m_generation when they are created,
 * and they throw if the collection is marked dirty or its generation changes. Each of the eight
 * collection events keeps its handlers in a WeakMulticastDelegate created on first use. The add
 * and remove accessors call into Module1 with the native proxy only when that list goes from empty
 * to non-empty, or back to empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio_.Interop;
using Jaltevio_.Interop.Template;
using Jaltevio_.System.Collections;
using Jaltevio_.System.Template;

namespace Jaltevio.IO
{
    public unsafe partial class ExtendedPropertiesReaderCollection : IExtendedPropertiesReaderCollection, ICollectionEvents, IProxyContainer, global::System.IDisposable
    {
        /// <summary>
        /// Created on the first read of ProxyHandle, which the constructor performs, so GetProxy
        /// can dereference it afterwards.
        /// </summary>
        private DefaultProxyHandle3 m_proxy;
        /// <summary>
        /// While true, every live enumerator throws from MoveNext or Current; GetEnumerator clears
        /// it after bumping m_generation.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Version stamp copied into each Enumerator; any later change to it makes older
        /// enumerators throw.
        /// </summary>
        private int m_generation;
        /// <summary>
        /// Handler lists, one per event, each created on first use by its matching Get method.
        /// </summary>
        private WeakMulticastDelegate m_ItemAdding;
        private WeakMulticastDelegate m_ItemAdded;
        private WeakMulticastDelegate m_ItemChanging;
        private WeakMulticastDelegate m_ItemChanged;
        private WeakMulticastDelegate m_ItemRemoving;
        private WeakMulticastDelegate m_ItemRemoved;
        private WeakMulticastDelegate m_Clearing;
        private WeakMulticastDelegate m_Cleared;

        static ExtendedPropertiesReaderCollection()
        {
            // The static constructor runs Library.Initialize once, before the first instance is
            // created or any static member is used.
            Library.Initialize();
        }

        internal ExtendedPropertiesReaderCollection(NativeObject* unmanagedObject)
        {
            m_dirty = false;

            // Allocates 160 bytes for the native proxy record; the same size is passed to
            // Module1.delete if setup fails.
            NativeTemplateRecord23* local = (NativeTemplateRecord23*) Module1.@new(160UL);
            // Stays false only if bisy throws, and then the finally block frees the allocation; on
            // success the memory is kept and reached through ProxyHandle.
            bool released = false;
            NativeTemplateRecord23* temp;

            try
            {
                // A null allocation leaves temp null, so ProxyHandle.Handle ends up null and
                // nothing is freed.
                if (null != local)
                {
                    // Builds the record from the allocation, this managed wrapper and the native
                    // object; GetProxy later returns this result.
                    temp = Module1.bisy(local, this, unmanagedObject, 1);
                    released = true;
                }
                else
                {
                    temp = null;
                    released = true;
                }
            }
            finally
            {
                if (!released) Module1.delete(local, 160UL);
            }
            // Reading ProxyHandle here also creates m_proxy.
            ProxyHandle.Handle = (IProxy*) temp;
            // Keeps this reachable until the handle has been stored.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Copies all items into a, starting at a[index], so a[index] gets this[0]. For example,
        /// with Count 3 and index 2, a[2..4] gets items 0..2.
        /// </summary>
        public virtual void CopyTo(IExtendedPropertiesReader[] a, int index)
        {
            // Count is read once; with Count 0 the array is never touched, and a too-short array
            // throws IndexOutOfRangeException after the earlier items have already been copied.
            int count = Count;
            int position = 0;
            if (position < count)
            {
                // offset + position starts at index and goes up by one with each item copied.
                int offset = index;

                do
                {
                    a[offset + position] = this[position];
                    ++position;
                }
                while (position < count);
            }
        }

        public virtual bool IsReadOnly
        
        {
            // Marshalled as a one-byte bool for native callers; the collection always reports
            // itself as writable.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
               return false;
            }
        }

public virtual IEnumerator<IExtendedPropertiesReader> GetEnumerator()
{
     // A pending change bumps the generation before the new enumerator copies it, so enumerators
     // made earlier fail while this one stays valid until the next change.
     if (m_dirty)
       m_generation++;
     m_dirty = false;
     return new Enumerator(this);
}

/// <summary>
/// Same generation handling as GetEnumerator, returned as a non-generic IEnumerator.
/// </summary>
public virtual IEnumerator GetUntypedEnumerator()
{
     if (m_dirty)
       m_generation++;
     m_dirty = false;
     return new Enumerator(this);
}

/// <summary>
/// Explicit non-generic IEnumerable member, routed through GetUntypedEnumerator.
/// </summary>
IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
{
    return GetUntypedEnumerator();
}

#region Events

/// <summary>
/// Lazy creation lets every accessor below use the list without a null check.
/// </summary>
private WeakMulticastDelegate GetItemAdding()
{
    if (m_ItemAdding == null) m_ItemAdding = new WeakMulticastDelegate();
    return m_ItemAdding;
}

public virtual unsafe event CollectionEventHandler ItemAdding
{
    add
    {
// The list's bool conversion is read before the add, so bisx runs only for the first subscriber; a
// second add finds hadHandlers true and skips it.
bool hadHandlers = GetItemAdding();
GetItemAdding().Add(value);
if (!hadHandlers) Module1.bisx(GetProxy());
// Keeps this reachable until the native call has returned.
GC.KeepAlive(this);
    }
    remove
    {
// bisw runs only when this remove empties a list that had handlers, so removing from an empty list
// makes no native call.
bool hadHandlers = GetItemAdding();
GetItemAdding().Remove(value);
if (hadHandlers && !GetItemAdding()) Module1.bisw(GetProxy());
GC.KeepAlive(this);
    }
}

[SpecialName]
public virtual void raise_ItemAdding(object sender, ICollectionEventArgs e)
{
    // Handlers receive sender and e packed in an object array, matching the CollectionEventHandler
    // parameters.
    GetItemAdding().Invoke(new object[] { sender, e });
    GC.KeepAlive(this);
}

private WeakMulticastDelegate GetItemAdded()
{
    if (m_ItemAdded == null) m_ItemAdded = new WeakMulticastDelegate();
    return m_ItemAdded;
}

public virtual unsafe event CollectionEventHandler ItemAdded
{
    add
    {
// Same first-subscriber pattern as ItemAdding, calling bisv on the first add and bisu when the
// last handler is removed.
bool hadHandlers = GetItemAdded();
GetItemAdded().Add(value);
if (!hadHandlers) Module1.bisv(GetProxy());
GC.KeepAlive(this);
    }
    remove
    {
bool hadHandlers = GetItemAdded();
GetItemAdded().Remove(value);
if (hadHandlers && !GetItemAdded()) Module1.bisu(GetProxy());
GC.KeepAlive(this);
    }
}

[SpecialName]
public virtual void raise_ItemAdded(object sender, ICollectionEventArgs e)
{
    GetItemAdded().Invoke(new object[] { sender, e });
    GC.KeepAlive(this);
}

private WeakMulticastDelegate GetItemChanging()
{
    if (m_ItemChanging == null) m_ItemChanging = new WeakMulticastDelegate();
    return m_ItemChanging;
}

public virtual unsafe event CollectionEventHandler ItemChanging
{
    add
    {
// Same pattern, with bisp on the first add and biso when the list empties.
bool hadHandlers = GetItemChanging();
GetItemChanging().Add(value);
if (!hadHandlers) Module1.bisp(GetProxy());
GC.KeepAlive(this);
    }
    remove
    {
bool hadHandlers = GetItemChanging();
GetItemChanging().Remove(value);
if (hadHandlers && !GetItemChanging()) Module1.biso(GetProxy());
GC.KeepAlive(this);
    }
}

[SpecialName]
public virtual void raise_ItemChanging(object sender, ICollectionEventArgs e)
{
    GetItemChanging().Invoke(new object[] { sender, e });
    GC.KeepAlive(this);
}

private WeakMulticastDelegate GetItemChanged()
{
    if (m_ItemChanged == null) m_ItemChanged = new WeakMulticastDelegate();
    return m_ItemChanged;
}

public virtual unsafe event CollectionEventHandler ItemChanged
{
    add
    {
// Same pattern, with bisn on the first add and bism when the list empties.
bool hadHandlers = GetItemChanged();
GetItemChanged().Add(value);
if (!hadHandlers) Module1.bisn(GetProxy());
GC.KeepAlive(this);
    }
    remove
    {
bool hadHandlers = GetItemChanged();
GetItemChanged().Remove(value);
if (hadHandlers && !GetItemChanged()) Module1.bism(GetProxy());
GC.KeepAlive(this);
    }
}

[SpecialName]
public virtual void raise_ItemChanged(object sender, ICollectionEventArgs e)
{
    GetItemChanged().Invoke(new object[] { sender, e });
    GC.KeepAlive(this);
}

private WeakMulticastDelegate GetItemRemoving()
{
    if (m_ItemRemoving == null) m_ItemRemoving = new WeakMulticastDelegate();
    return m_ItemRemoving;
}

public virtual unsafe event CollectionEventHandler ItemRemoving
{
    add
    {
// Same pattern, with bist on the first add and biss when the list empties.
bool hadHandlers = GetItemRemoving();
GetItemRemoving().Add(value);
if (!hadHandlers) Module1.bist(GetProxy());
GC.KeepAlive(this);
    }
    remove
    {
bool hadHandlers = GetItemRemoving();
GetItemRemoving().Remove(value);
if (hadHandlers && !GetItemRemoving()) Module1.biss(GetProxy());
GC.KeepAlive(this);
    }
}

[SpecialName]
public virtual void raise_ItemRemoving(object sender, ICollectionEventArgs e)
{
    GetItemRemoving().Invoke(new object[] { sender, e });
    GC.KeepAlive(this);
}

private WeakMulticastDelegate GetItemRemoved()
{
    if (m_ItemRemoved == null) m_ItemRemoved = new WeakMulticastDelegate();
    return m_ItemRemoved;
}

public virtual unsafe event CollectionEventHandler ItemRemoved
{
    add
    {
// Same pattern, with bisr on the first add and bisq when the list empties.
bool hadHandlers = GetItemRemoved();
GetItemRemoved().Add(value);
if (!hadHandlers) Module1.bisr(GetProxy());
GC.KeepAlive(this);
    }
    remove
    {
bool hadHandlers = GetItemRemoved();
GetItemRemoved().Remove(value);
if (hadHandlers && !GetItemRemoved()) Module1.bisq(GetProxy());
GC.KeepAlive(this);
    }
}

[SpecialName]
public virtual void raise_ItemRemoved(object sender, ICollectionEventArgs e)
{
    GetItemRemoved().Invoke(new object[] { sender, e });
    GC.KeepAlive(this);
}

private WeakMulticastDelegate GetClearing()
{
    if (m_Clearing == null) m_Clearing = new WeakMulticastDelegate();
    return m_Clearing;
}

public virtual unsafe event CollectionEventHandler Clearing
{
    add
    {
// Same pattern, with bisl on the first add and bisk when the list empties.
bool hadHandlers = GetClearing();
GetClearing().Add(value);
if (!hadHandlers) Module1.bisl(GetProxy());
GC.KeepAlive(this);
    }
    remove
    {
bool hadHandlers = GetClearing();
GetClearing().Remove(value);
if (hadHandlers && !GetClearing()) Module1.bisk(GetProxy());
GC.KeepAlive(this);
    }
}

[SpecialName]
public virtual void raise_Clearing(object sender, ICollectionEventArgs e)
{
    GetClearing().Invoke(new object[] { sender, e });
    GC.KeepAlive(this);
}

private WeakMulticastDelegate GetCleared()
{
    if (m_Cleared == null) m_Cleared = new WeakMulticastDelegate();
    return m_Cleared;
}

public virtual unsafe event CollectionEventHandler Cleared
{
    add
    {
// Same pattern, with bisj on the first add and bisi when the list empties.
bool hadHandlers = GetCleared();
GetCleared().Add(value);
if (!hadHandlers) Module1.bisj(GetProxy());
GC.KeepAlive(this);
    }
    remove
    {
bool hadHandlers = GetCleared();
GetCleared().Remove(value);
if (hadHandlers && !GetCleared()) Module1.bisi(GetProxy());
GC.KeepAlive(this);
    }
}

[SpecialName]
public virtual void raise_Cleared(object sender, ICollectionEventArgs e)
{
    GetCleared().Invoke(new object[] { sender, e });
    GC.KeepAlive(this);
}

#endregion

internal NativeTemplateRecord23* GetProxy()
{
    // Reinterprets the handle's value as the native record built in the constructor; the result is
    // null after Dispose has cleared the handle.
    var targetProxy = m_proxy.Proxy();
    GC.KeepAlive(this);
    return targetProxy;
}

#region IProxyContainer Members

[Browsable(false)]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
[ReadOnly(true)]
public virtual SafeProxyHandle ProxyHandle
{
    get
    {
        // Lazy, so the constructor's first read creates it.
        if (m_proxy == null)
            m_proxy = new DefaultProxyHandle3();

        return m_proxy;
    }
}

private void NativeDispose()
{
    // Clears the handle in the same way as Dispose(true).
    ProxyHandle.Handle = null;
    GC.KeepAlive(this);
}

#endregion

#region IDisposable Members

protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
{
    // Only the explicit Dispose path clears the handle; a call with false does nothing.
    if (disposing)
    {
        ProxyHandle.Handle = null;
        GC.KeepAlive(this);
    }
}

public void Dispose()
{
    Dispose(true);
    // Finalization is suppressed after the handle has been cleared.
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
}

#endregion

    /// <summary>
    /// Walks the collection by index, using the Count and generation taken when the enumerator was
    /// created.
    /// </summary>
    internal class Enumerator : IEnumerator<IExtendedPropertiesReader>
    {
        private int m_index;
        private int m_count;
        private int m_generation;
        private ExtendedPropertiesReaderCollection m_collection;
        public Enumerator(ExtendedPropertiesReaderCollection collection)
        {
            // Starts before the first item, so the first MoveNext moves to index 0.
            m_index = -1;
            // Count is fixed here, and the generation check is what detects later changes to the
            // collection.
            m_count = collection.Count;
            m_generation = collection.m_generation;
            m_collection = collection;
        }
        IExtendedPropertiesReader IEnumerator<IExtendedPropertiesReader>.Current => GetCurrent();

        public virtual object Current => GetCurrent();

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool MoveNext()
        {
            // Checked before advancing, so a change throws even after the end has been reached.
            if (m_collection.m_dirty || m_collection.m_generation != m_generation) throw new InvalidOperationException();
            // With Count 2 this returns true, true, then false as m_index reaches 2; m_index keeps
            // growing on later calls.
            return ++m_index < m_count;
        }

        public virtual void Reset()
        {
            // Does not re-read Count or the generation, so a stale enumerator stays stale after
            // Reset.
            m_index = -1;
        }
        private IExtendedPropertiesReader GetCurrent()
        {
            int index = m_index;
            // Reading Current before the first MoveNext, or after the end, throws.
            if (index < 0 || index >= m_count) throw new InvalidOperationException();

            var collection = m_collection;
            if (collection.m_dirty || collection.m_generation != m_generation) throw new InvalidOperationException();

            // Each read goes through the collection's indexer rather than a cached copy.
            var current = collection[index];
            GC.KeepAlive(this);
            return current;
        }

/// <summary>
/// There is nothing to release here; Dispose exists to satisfy IEnumerator&lt;T&gt;.
/// </summary>
protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
{
}

public void Dispose()
{
    Dispose(true);
    GC.SuppressFinalize(this);
    GC.KeepAlive(this);
}
    }
}
}
