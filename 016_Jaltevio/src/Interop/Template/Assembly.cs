/*
 * Wraps two native objects, a camera and a collection of interactors, in managed classes that keep
 * the native pointer in a proxy handle. Each constructor allocates a 160-byte native block and
 * passes it to a Module1 call, together with the wrapper and the incoming native pointer. It then
 * stores the returned pointer in the handle reached through ProxyHandle. Later members read the
 * pointer back from that handle and call GC.KeepAlive, so the wrapper stays reachable while the
 * raw pointer is in use. Events live in lazily created weak multicast lists: a Module1 call is
 * made when a list's bool value turns from false to true, and a paired call when it turns back.
 */
using System;
using System.Runtime;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Jaltevio.Interop.Template;



namespace Jaltevio.Interop.Template
{
/// <summary>
/// Typed view over the base proxy handle: Proxy reinterprets the stored Handle as a BlockInfo
/// pointer, which is the pointer Camera's constructor stored there.
/// </summary>
internal class CameraProxyHandle : Jaltevio.Interop.SafeProxyHandle
{
    internal unsafe global::Jaltevio.Interop.Template.BlockInfo* Proxy() { return (global::Jaltevio.Interop.Template.BlockInfo*)Handle; }
    public CameraProxyHandle() : base()
    {
    }
}

}
namespace Jaltevio.Images.ThreeD
{

[TypeConverter(typeof(ExpandableObjectConverter))]
public partial class Camera : ICamera, Jaltevio.Interop.IProxyContainer, Jaltevio.System.IPropertyChangeEvents, IDisposable
{
    /// <summary>
    /// Runs Library.Initialize once, before the first Camera is created or any static member is
    /// used, so it has run before the constructor below reaches Module1.
    /// </summary>
    static Camera()
    {
        Library.Initialize();
    }
    
    /// <summary>
    /// Created on the first read of ProxyHandle. The event accessors and GetProxy read this field
    /// directly rather than through ProxyHandle, so they depend on the constructor having created
    /// it.
    /// </summary>
    private Jaltevio.Interop.Template.CameraProxyHandle m_proxy;

    #region PropertyChanging Event Wrapper

    /// <summary>
    /// Stays null until the first add, remove or raise, when GetPropertyChanging creates it.
    /// </summary>
    private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;

    private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
    {
        if (m_PropertyChanging == null)
        {
            m_PropertyChanging = new Jaltevio.System.WeakMulticastDelegate();
        }

        return m_PropertyChanging;
    }

    public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
    {
        add
        {
            // The list is read as a bool before the Add. Only when that value was false is bhsd
            // called below with the native pointer, so later adds skip the native call.
            bool hadHandlers = GetPropertyChanging();
            GetPropertyChanging().Add(value);
            if (!hadHandlers)
            {
                Jaltevio.Interop.Template.BlockInfo* p_result = m_proxy.Proxy();
                // Keeps this wrapper reachable until the pointer has been taken from its handle,
                // so the collector cannot reclaim it in the middle of the call.
                GC.KeepAlive(this);
                Module1.bhsd(p_result);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            // Reverses the add: bhsc runs only when the bool value was true before the Remove and
            // false after it. Removing from a list whose value is already false makes no native
            // call.
            bool hadHandlers = GetPropertyChanging();
            GetPropertyChanging().Remove(value);
            if (hadHandlers && !GetPropertyChanging())
            {
                Jaltevio.Interop.Template.BlockInfo* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhsc(p_result);
            }
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
    {
        // Handlers receive sender and e packed into an object array, in that order. Raising with
        // no subscribers still creates the list through GetPropertyChanging.
        GetPropertyChanging().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    #endregion

    #region PropertyChanged Event Wrapper

    private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;

    private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
    {
        if (m_PropertyChanged == null)
        {
            m_PropertyChanged = new Jaltevio.System.WeakMulticastDelegate();
        }

        return m_PropertyChanged;
    }

    public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            // Same pattern as PropertyChanging, with bhsb on the first add and bhsa when the
            // list's bool value turns false again.
            bool hadHandlers = GetPropertyChanged();
            GetPropertyChanged().Add(value);
            if (!hadHandlers)
            {
                Jaltevio.Interop.Template.BlockInfo* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhsb(p_result);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetPropertyChanged();
            GetPropertyChanged().Remove(value);
            if (hadHandlers && !GetPropertyChanged())
            {
                Jaltevio.Interop.Template.BlockInfo* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhsa(p_result);
            }
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
    {
        // Passes sender and e unchanged to every handler still held in the weak list.
        GetPropertyChanged().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    #endregion

    /// <summary>
    /// Returns the raw native pointer. The KeepAlive here covers only this method, so the caller
    /// must keep this Camera alive for as long as it uses the pointer.
    /// </summary>
    internal unsafe Jaltevio.Interop.Template.BlockInfo* GetProxy()
    {
        Jaltevio.Interop.Template.BlockInfo* p_result = m_proxy.Proxy();
        GC.KeepAlive(this);
        return p_result;
    }
    
    [Browsable(false)]
    [ReadOnly(true)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
    {
        // Lazily creates an empty handle on first read. The constructor's assignment through this
        // property is what first creates m_proxy.
        get
        {
            if (m_proxy == null)
            {
                m_proxy = new Jaltevio.Interop.Template.CameraProxyHandle();
            }
            return m_proxy;
        }
    }

    /// <summary>
    /// Same effect as the disposing path of Dispose(bool): it clears the handle and leaves the
    /// event lists as they are.
    /// </summary>
    private unsafe void ReleaseProxy()
    {
        ProxyHandle.Handle = null;
        GC.KeepAlive(this);
    }
    
    /// <summary>
    /// Allocates a 160-byte block with Module1.@new and passes it to bhse along with this wrapper,
    /// the incoming native pointer, true and 1. The pointer bhse returns becomes the handle value,
    /// and memoryTransferred decides whether the finally block frees the block.
    /// </summary>
    internal unsafe Camera(Jaltevio.System.Template.NativeHandle05* unmanagedObject)
    {
        const ulong size = 160UL;
        Jaltevio.Interop.Template.BlockInfo* p_memory = (Jaltevio.Interop.Template.BlockInfo*) Module1.@new(size);
        bool memoryTransferred = false;
        Jaltevio.Interop.Template.BlockInfo* p_result;
        try
        {
            if (p_memory != null)
            {
                // If bhse throws, memoryTransferred is still false. The finally block then frees
                // the 160 bytes with Module1.delete, and the exception leaves the constructor
                // before the handle is set.
                p_result = Module1.bhse(p_memory, this, unmanagedObject, true, 1);
                memoryTransferred = true;
            }
            else
            {
                // A failed allocation is not treated as an error here: nothing is freed and the
                // handle ends up holding null.
                p_result = null;
                memoryTransferred = true;
            }
        }
        finally
        {
            if (!memoryTransferred)
            {
                Module1.delete(p_memory, size);
            }
        }
        // Assigning through ProxyHandle rather than m_proxy creates the handle object on this
        // first access.
        ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*) p_result;
        GC.KeepAlive(this);
    }
    
    /// <summary>
    /// Only the disposing path clears the handle; a call with false does nothing.
    /// </summary>
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }
    }
    
    /// <summary>
    /// Runs the disposing path, then tells the runtime to skip finalization of this object.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}


/// <summary>
/// Declares no members of its own beyond an empty constructor; only its type and its base
/// Jaltevio.Interop.IConversionRegistration are given here.
/// </summary>
internal class ICameraRegistration : Jaltevio.Interop.IConversionRegistration
{
    public ICameraRegistration()
    {
    }
}

}
namespace Jaltevio.Interop.Template
{

/// <summary>
/// Typed view over the base proxy handle that reinterprets Handle as the NativeTemplateRecord32
/// pointer stored by InteractorCollection's constructor.
/// </summary>
internal class InteractorCollectionProxyHandle : Jaltevio.Interop.SafeProxyHandle
{
    internal unsafe global::Jaltevio.Interop.Template.NativeTemplateRecord32* Proxy() { return (global::Jaltevio.Interop.Template.NativeTemplateRecord32*)Handle; }
    public InteractorCollectionProxyHandle() : base()
    {
    }
}

}
namespace Jaltevio.Images.ThreeD
{

public partial class InteractorCollection : IInteractorCollection, Jaltevio.System.Collections.ICollectionEvents, Jaltevio.Interop.IProxyContainer, IDisposable
{
    /// <summary>
    /// Ensures Library.Initialize has run before any InteractorCollection reaches Module1.
    /// </summary>
    static InteractorCollection()
    {
        Library.Initialize();
    }
    
    private Jaltevio.Interop.Template.InteractorCollectionProxyHandle m_proxy;
    /// <summary>
    /// Marks the collection as changed, as far as enumerators are concerned. It starts false and is
    /// cleared each time an enumerator is requested.
    /// </summary>
    private bool m_dirty;
    /// <summary>
    /// Copied into each new enumerator. GetEnumerator raises it by one when it finds m_dirty set,
    /// which invalidates enumerators made before that.
    /// </summary>
    private int m_generation;

    /// <summary>
    /// Same allocation scheme as Camera's constructor, using bhue with no bool argument. m_dirty
    /// starts false, so the first enumerator does not bump m_generation.
    /// </summary>
    internal unsafe InteractorCollection(Jaltevio.System.Template.NativeHandle13* unmanagedObject)
    {
        m_dirty = false;
        const ulong size = 160UL;
        Jaltevio.Interop.Template.NativeTemplateRecord32* p_memory = (Jaltevio.Interop.Template.NativeTemplateRecord32*) Module1.@new(size);
        bool memoryTransferred = false;
        Jaltevio.Interop.Template.NativeTemplateRecord32* p_result;
        try
        {
            if (p_memory != null)
            {
                // If bhue throws, memoryTransferred stays false and the finally block frees the
                // 160-byte block.
                p_result = Module1.bhue(p_memory, this, unmanagedObject, 1);
                memoryTransferred = true;
            }
            else
            {
                p_result = null;
                memoryTransferred = true;
            }
        }
        finally
        {
            if (!memoryTransferred)
            {
                Module1.delete(p_memory, size);
            }
        }
        ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*) p_result;
        GC.KeepAlive(this);
    }

    #region ItemAdding Event Wrapper

    /// <summary>
    /// Null until first used; GetItemAdding creates it on demand, like the other lists in this
    /// class.
    /// </summary>
    private Jaltevio.System.WeakMulticastDelegate m_ItemAdding;

    private Jaltevio.System.WeakMulticastDelegate GetItemAdding()
    {
        if (m_ItemAdding == null)
        {
            m_ItemAdding = new Jaltevio.System.WeakMulticastDelegate();
        }

        return m_ItemAdding;
    }

    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdding
    {
        add
        {
            // ItemAdding follows the Camera event pattern: bhud runs when the list's bool value
            // turns from false to true, and bhuc when it turns back.
            bool hadHandlers = GetItemAdding();
            GetItemAdding().Add(value);
            if (!hadHandlers)
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhud(p_result);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetItemAdding();
            GetItemAdding().Remove(value);
            if (hadHandlers && !GetItemAdding())
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhuc(p_result);
            }
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public virtual void raise_ItemAdding(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
        // Invokes every handler still in the weak list, passing sender and e in an object array.
        GetItemAdding().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    #endregion

    #region ItemAdded Event Wrapper

    private Jaltevio.System.WeakMulticastDelegate m_ItemAdded;

    private Jaltevio.System.WeakMulticastDelegate GetItemAdded()
    {
        if (m_ItemAdded == null)
        {
            m_ItemAdded = new Jaltevio.System.WeakMulticastDelegate();
        }

        return m_ItemAdded;
    }

    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemAdded
    {
        add
        {
            // Same pattern, with bhub on the first add and bhua when the list's bool value turns
            // false again.
            bool hadHandlers = GetItemAdded();
            GetItemAdded().Add(value);
            if (!hadHandlers)
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhub(p_result);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetItemAdded();
            GetItemAdded().Remove(value);
            if (hadHandlers && !GetItemAdded())
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhua(p_result);
            }
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public virtual void raise_ItemAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
        GetItemAdded().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    #endregion

    #region ItemChanging Event Wrapper

    private Jaltevio.System.WeakMulticastDelegate m_ItemChanging;

    private Jaltevio.System.WeakMulticastDelegate GetItemChanging()
    {
        if (m_ItemChanging == null)
        {
            m_ItemChanging = new Jaltevio.System.WeakMulticastDelegate();
        }

        return m_ItemChanging;
    }

    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanging
    {
        add
        {
            // Same pattern, with bhtv on the first add and bhtu when the list's bool value turns
            // false again.
            bool hadHandlers = GetItemChanging();
            GetItemChanging().Add(value);
            if (!hadHandlers)
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhtv(p_result);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetItemChanging();
            GetItemChanging().Remove(value);
            if (hadHandlers && !GetItemChanging())
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhtu(p_result);
            }
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public virtual void raise_ItemChanging(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
        GetItemChanging().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    #endregion

    #region ItemChanged Event Wrapper

    private Jaltevio.System.WeakMulticastDelegate m_ItemChanged;

    private Jaltevio.System.WeakMulticastDelegate GetItemChanged()
    {
        if (m_ItemChanged == null)
        {
            m_ItemChanged = new Jaltevio.System.WeakMulticastDelegate();
        }

        return m_ItemChanged;
    }

    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemChanged
    {
        add
        {
            // Same pattern, with bhtt on the first add and bhts when the list's bool value turns
            // false again.
            bool hadHandlers = GetItemChanged();
            GetItemChanged().Add(value);
            if (!hadHandlers)
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhtt(p_result);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetItemChanged();
            GetItemChanged().Remove(value);
            if (hadHandlers && !GetItemChanged())
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhts(p_result);
            }
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public virtual void raise_ItemChanged(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
        GetItemChanged().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    #endregion

    #region ItemRemoving Event Wrapper

    private Jaltevio.System.WeakMulticastDelegate m_ItemRemoving;

    private Jaltevio.System.WeakMulticastDelegate GetItemRemoving()
    {
        if (m_ItemRemoving == null)
        {
            m_ItemRemoving = new Jaltevio.System.WeakMulticastDelegate();
        }

        return m_ItemRemoving;
    }

    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoving
    {
        add
        {
            // Same pattern, with bhtz on the first add and bhty when the list's bool value turns
            // false again.
            bool hadHandlers = GetItemRemoving();
            GetItemRemoving().Add(value);
            if (!hadHandlers)
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhtz(p_result);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetItemRemoving();
            GetItemRemoving().Remove(value);
            if (hadHandlers && !GetItemRemoving())
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhty(p_result);
            }
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public virtual void raise_ItemRemoving(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
        GetItemRemoving().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    #endregion

    #region ItemRemoved Event Wrapper

    private Jaltevio.System.WeakMulticastDelegate m_ItemRemoved;

    private Jaltevio.System.WeakMulticastDelegate GetItemRemoved()
    {
        if (m_ItemRemoved == null)
        {
            m_ItemRemoved = new Jaltevio.System.WeakMulticastDelegate();
        }

        return m_ItemRemoved;
    }

    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler ItemRemoved
    {
        add
        {
            // Same pattern, with bhtx on the first add and bhtw when the list's bool value turns
            // false again.
            bool hadHandlers = GetItemRemoved();
            GetItemRemoved().Add(value);
            if (!hadHandlers)
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhtx(p_result);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetItemRemoved();
            GetItemRemoved().Remove(value);
            if (hadHandlers && !GetItemRemoved())
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhtw(p_result);
            }
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public virtual void raise_ItemRemoved(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
        GetItemRemoved().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    #endregion

    #region Clearing Event Wrapper

    private Jaltevio.System.WeakMulticastDelegate m_Clearing;

    private Jaltevio.System.WeakMulticastDelegate GetClearing()
    {
        if (m_Clearing == null)
        {
            m_Clearing = new Jaltevio.System.WeakMulticastDelegate();
        }

        return m_Clearing;
    }

    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Clearing
    {
        add
        {
            // Same pattern, with bhtr on the first add and bhtq when the list's bool value turns
            // false again.
            bool hadHandlers = GetClearing();
            GetClearing().Add(value);
            if (!hadHandlers)
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhtr(p_result);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetClearing();
            GetClearing().Remove(value);
            if (hadHandlers && !GetClearing())
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhtq(p_result);
            }
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public virtual void raise_Clearing(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
        GetClearing().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    #endregion

    #region Cleared Event Wrapper

    private Jaltevio.System.WeakMulticastDelegate m_Cleared;

    private Jaltevio.System.WeakMulticastDelegate GetCleared()
    {
        if (m_Cleared == null)
        {
            m_Cleared = new Jaltevio.System.WeakMulticastDelegate();
        }

        return m_Cleared;
    }

    public virtual unsafe event Jaltevio.System.Collections.CollectionEventHandler Cleared
    {
        add
        {
            // Same pattern, with bhtp on the first add and bhto when the list's bool value turns
            // false again.
            bool hadHandlers = GetCleared();
            GetCleared().Add(value);
            if (!hadHandlers)
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhtp(p_result);
            }
            GC.KeepAlive(this);
        }
        remove
        {
            bool hadHandlers = GetCleared();
            GetCleared().Remove(value);
            if (hadHandlers && !GetCleared())
            {
                Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
                GC.KeepAlive(this);
                Module1.bhto(p_result);
            }
            GC.KeepAlive(this);
        }
    }

    [SpecialName]
    public virtual void raise_Cleared(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
        // Like the other raise methods, it creates the list if needed and passes sender and e
        // through unchanged.
        GetCleared().Invoke(new object[] { sender, e });
        GC.KeepAlive(this);
    }

    #endregion

    /// <summary>
    /// Count is read once before the loop. For Count 3 and index 2, it fills a[2], a[3] and a[4],
    /// so a needs a length of at least 5. A shorter array throws IndexOutOfRangeException after the
    /// earlier items are written, and an empty collection writes nothing, even when a is null.
    /// </summary>
    public virtual void CopyTo(IInteractor[] a, int index)
    {
        int i;
        // Every item is copied, the first one landing at index in the destination array.
        int cnt = Count;
        for (i = 0; i < cnt; i++)
        {
            a[index + i] = this[i];
        }
    }
    
    /// <summary>
    /// Always false, so callers treat the collection as writable.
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
    /// Returns the raw native pointer. The caller must keep this collection alive while it uses the
    /// pointer, because the KeepAlive covers only this method.
    /// </summary>
    internal unsafe Jaltevio.Interop.Template.NativeTemplateRecord32* GetProxy()
    {
        Jaltevio.Interop.Template.NativeTemplateRecord32* p_result = m_proxy.Proxy();
        GC.KeepAlive(this);
        return p_result;
    }
    
    [Browsable(false)]
    [ReadOnly(true)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
    {
        // Lazily creates an empty handle. The constructor's assignment through this property
        // creates m_proxy.
        get
        {
            if (m_proxy == null)
            {
                m_proxy = new Jaltevio.Interop.Template.InteractorCollectionProxyHandle();
            }
            return m_proxy;
        }
    }

    private unsafe void ReleaseProxy()
    {
        ProxyHandle.Handle = null;
        GC.KeepAlive(this);
    }
    
    /// <summary>
    /// Only the disposing path clears the handle; passing false does nothing.
    /// </summary>
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            ProxyHandle.Handle = null;
            GC.KeepAlive(this);
        }
    }
    
    /// <summary>
    /// Runs the disposing path, then suppresses finalization of this object.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    #region IInteractorCollection Members

    /// <summary>
    /// A dirty collection gets a new generation before the enumerator copies it, and the flag is
    /// cleared. For example, generation 4 with m_dirty true becomes 5: an enumerator holding 4 then
    /// fails on its next MoveNext, while the new one holds 5.
    /// </summary>
    public virtual IEnumerator<IInteractor> GetEnumerator()
    {
        if (this.m_dirty)
            this.m_generation++;
        this.m_dirty = false;
        return new Enumerator(this);
    }

    /// <summary>
    /// Same generation bookkeeping as GetEnumerator; the non-generic IEnumerable.GetEnumerator
    /// below routes here.
    /// </summary>
    public virtual IEnumerator GetUntypedEnumerator()
    {
        if (this.m_dirty)
            this.m_generation++;
        this.m_dirty = false;
        return new Enumerator(this);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetUntypedEnumerator();
    }

    #region Enumerator

    /// <summary>
    /// Copies the count and the generation when it is created, and reads each item from the
    /// collection by index whenever Current is requested.
    /// </summary>
    internal class Enumerator : IEnumerator<IInteractor>
    {
        private int m_index;
        private int m_count;
        private int m_generation;
        private InteractorCollection m_collection;

        public Enumerator(InteractorCollection collection)
        {
            // Starts before the first item, so Current throws until MoveNext has been called.
            this.m_index = -1;
            // The count is fixed here. Items beyond this count are not reached, and Reset does not
            // refresh it.
            this.m_count = collection.Count;
            this.m_generation = collection.m_generation;
            this.m_collection = collection;
        }

        IInteractor IEnumerator<IInteractor>.Current
        {
            get
            {
                return GetCurrent();
            }
        }

        public virtual object Current
        {
            get
            {
                return GetCurrent();
            }
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool MoveNext()
        {
            InteractorCollection c = this.m_collection;
            // The dirty flag is shared by every enumerator of this collection, and getting a new
            // enumerator clears it. An enumerator made earlier stays invalid after a change
            // through m_generation, even if a later GetEnumerator call reset the flag.
            if (c.m_dirty || c.m_generation != m_generation)
            {
                throw new InvalidOperationException();
            }

            // The index keeps growing past m_count on repeated calls. With m_count 2, the third
            // call sets it to 2 and returns false, and Current then throws.
            int index = this.m_index + 1;
            this.m_index = index;
            return index < this.m_count;
        }

        /// <summary>
        /// Rewinds only the position. The stored count and generation are kept, so a reset
        /// enumerator still throws once the collection is marked changed.
        /// </summary>
        public virtual void Reset()
        {
            this.m_index = -1;
        }

        /// <summary>
        /// Returns c[index] only when the index is within 0 to m_count minus 1 and the collection
        /// is neither dirty nor of another generation; any other case throws
        /// InvalidOperationException.
        /// </summary>
        private IInteractor GetCurrent()
        {
            const bool True = true;

            int index = this.m_index;
            if (index >= 0 && index < this.m_count)
            {
                InteractorCollection c = this.m_collection;
                if (c.m_dirty != True && c.m_generation == m_generation)
                {
                    IInteractor result = c[index];
                    GC.KeepAlive(this);
                    return result;
                }
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release on either path.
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

    #endregion

    #endregion
}


/// <summary>
/// Declares only an empty constructor; its type and its base
/// Jaltevio.Interop.IConversionRegistration are all that is given here.
/// </summary>
internal class IInteractorCollectionRegistration : Jaltevio.Interop.IConversionRegistration
{
    public IInteractorCollectionRegistration()
    {
    }
}

}
