/*
 * Coordinates wraps a native coordinates object behind a proxy pointer held in a SafeProxyHandle,
 * and passes property-change notifications from it to managed subscribers. The internal
 * constructor allocates native memory, builds the proxy around the given native object and stores
 * the pointer in the handle. Dispose later clears that handle. Subscribers are kept in weak
 * multicast delegates created on first use. The native attach or detach call runs only when a
 * list's bool value changes between false and true. XML reading and writing go to the shared
 * serialization helper through the ICoordinates interface.
 */
using Jaltevio;
using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Serialization;
using Jaltevio.System.Serialization.Xml;
using Jaltevio_.System;
using Jaltevio_.System.Template;
using System;
using System.Xml;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Jaltevio.Geometry {

        public partial class Coordinates:
            IProxyContainer, ICoordinates, IPropertyChangeEvents, Jaltevio.System.Serialization.Xml.ISerializable, ICloneable, IDisposable {
    #region (object) Xml Serialization
    /// <summary>
    /// The object is written through its ICoordinates view under the element name "Coordinates",
    /// and a null format provider is passed.
    /// </summary>
    public virtual void WriteXml(XmlWriter w) { Jaltevio.System.Serialization.Xml.Helper.Write( w, (ICoordinates)this, "Coordinates", (IFormatProvider)(null) ); }
    /// <summary>
    /// The helper gets a ref to a local typed as ICoordinates that starts out as this object.
    /// KeepAlive keeps the wrapper reachable until the read has returned.
    /// </summary>
    public virtual void ReadXml(XmlReader r) { ICoordinates coordinates = this; Jaltevio.System.Serialization.Xml.Helper.Read( r, ref coordinates, "Coordinates", (IFormatProvider)(null) ); GC.KeepAlive( this ); }
    #endregion
    #region (object) ISerializable
    /// <summary>
    /// The changing list is created lazily, so every accessor and raise call gets a non-null list
    /// even before the first subscription.
    /// </summary>
    private WeakMulticastDelegate GetPropertyChanging()
      { if(( m_PropertyChanging ) == ( null )) { m_PropertyChanging = new WeakMulticastDelegate(); } return( m_PropertyChanging ); }
    public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
      { add { unsafe { bool hadHandlers=( GetPropertyChanging() );
    GetPropertyChanging().Add( value );
    if(( hadHandlers ) == ( false )) {
      QueueInfo* proxy = m_proxy.Proxy();
      GC.KeepAlive( this );
      Module1.AttachPropertyChanging( proxy );
    }
    GC.KeepAlive( this ); } }
      // This mirrors add: detach runs only when the list was true before the removal and false
      // after it. Removing from a list that was already false makes no native call.
      remove { unsafe { bool hadHandlers=( GetPropertyChanging() );
    GetPropertyChanging().Remove( value );
    if(( (hadHandlers) == ( true ) ) && ( ((bool)GetPropertyChanging()) == ( false ) ))
     {
      QueueInfo* proxy = m_proxy.Proxy();
      GC.KeepAlive( this );
      Module1.DetachPropertyChanging( proxy );
     }
    GC.KeepAlive( this ); } }
    }
    [SpecialName]
    public virtual void raise_PropertyChanging( object sender, IPropertyChangingEventArgs e )
    {
      // Sender and arguments are packed into one object array, because that is what the weak
      // delegate's Invoke takes. The list is created here if it does not exist yet.
      object[] arguments=new object[]{ sender, e };
         GetPropertyChanging().Invoke( arguments );
    GC.KeepAlive( this );
    }
    private WeakMulticastDelegate GetPropertyChanged()
      { if(( m_PropertyChanged ) == ( null )) { m_PropertyChanged = new WeakMulticastDelegate(); } return( m_PropertyChanged ); }
    public virtual event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
      { add { unsafe { bool hadHandlers=( GetPropertyChanged() );
    GetPropertyChanged().Add( value );
    if(( hadHandlers ) == ( false )) {
      QueueInfo* proxy = m_proxy.Proxy();
      GC.KeepAlive( this );
      Module1.AttachPropertyChanged( proxy );
    }
    GC.KeepAlive( this ); } }
      remove { unsafe { bool hadHandlers=( GetPropertyChanged() );
    GetPropertyChanged().Remove( value );
    if(( (hadHandlers) == ( true ) ) && ( ((bool)GetPropertyChanged()) == ( false ) ))
     {
      QueueInfo* proxy = m_proxy.Proxy();
      GC.KeepAlive( this );
      Module1.DetachPropertyChanged( proxy );
     }
    GC.KeepAlive( this ); } }
    }
    [SpecialName]
    public virtual void raise_PropertyChanged( object sender, IPropertyChangedEventArgs e )
    {
      object[] arguments=new object[]{ sender, e };
         GetPropertyChanged().Invoke( arguments );
    GC.KeepAlive( this );
    }
    #endregion
    #region (object) IProxyContainer

    #region Implementation of the IProxyContainer interface
    /// <summary>
    /// Returns the raw proxy pointer cast from the handle. It is null until the constructor stores
    /// one, and null again after Dispose clears it.
    /// </summary>
    internal unsafe QueueInfo* GetProxy() { var r=( m_proxy.Proxy() ); GC.KeepAlive( this ); return r; }
    [DebuggerBrowsable(DebuggerBrowsableState.Never), ReadOnly(true), Browsable(false)]
    public virtual SafeProxyHandle ProxyHandle {
      get {
        // The handle is recreated if the field is null, so the getter never returns null.
        if(( m_proxy ) == ( null )) { m_proxy = new CoordinatesProxyHandle(); }
        return( m_proxy );
    }
    }
    
    #endregion

    #endregion
    #region (object) object
    // The handle is made with the wrapper, so subscribing reaches the engine through an empty proxy.
    private CoordinatesProxyHandle m_proxy = new CoordinatesProxyHandle();
    private WeakMulticastDelegate m_PropertyChanging;
    private WeakMulticastDelegate m_PropertyChanged;
    	internal unsafe Coordinates(NativeHandle39* unmanagedObject)
    	{
    	    // 160 bytes of native memory are allocated for the proxy. If the allocation returns
    	    // null, proxy is set to null and the handle stores null.
    	    QueueInfo* memory = (QueueInfo*)Module1.@new(160ul);
    	    bool constructed = false;
    	    QueueInfo* proxy;
    	    // The flag is set only after proxy creation returns. If CreateCoordinatesProxy throws,
    	    // the finally block frees the 160 bytes and the exception still propagates.
    	    try {
    	        proxy = ( memory != null ) ? Module1.CreateCoordinatesProxy( memory, this, unmanagedObject, true, 1 ) : null;
    	        constructed = true;
    	    } finally { if(!constructed) { Module1.delete( (void*)memory, 160ul ); } }
    	    // The pointer is stored through the ProxyHandle getter, which also covers a null
    	    // field.
    	    ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
    	    GC.KeepAlive( this );
    	}
    /// <summary>
    /// Only the disposing path clears the handle; a call with false does nothing.
    /// </summary>
    protected virtual unsafe void Dispose( [MarshalAs(UnmanagedType.U1)]Boolean disposing ) { if(disposing) {
        ReleaseProxy();
        GC.KeepAlive( this );
    } }
    private unsafe void ReleaseProxy()
    {
       ProxyHandle.Handle = null;
       GC.KeepAlive( this );
    }
    public void Dispose() { Dispose( true );
        // SuppressFinalize runs after the handle is cleared, so the runtime skips any finalizer
        // for this object.
        GC.SuppressFinalize( this );
        GC.KeepAlive( this );
    }
    #endregion
    }
    
}

namespace Jaltevio.Interop.Template {

        /// <summary>
        /// Gives a typed view over SafeProxyHandle. Proxy casts the stored handle to the QueueInfo
        /// pointer that the event accessors and GetProxy hand to native code.
        /// </summary>
        internal class CoordinatesProxyHandle : SafeProxyHandle
        {
            internal unsafe global::Jaltevio.Interop.Template.QueueInfo* Proxy() { return (global::Jaltevio.Interop.Template.QueueInfo*)Handle; }
            public CoordinatesProxyHandle() : base() {}
        }
    
}

namespace Jaltevio.Geometry {

        /// <summary>
        /// Declares nothing beyond a parameterless constructor and the IConversionRegistration
        /// interface it implements.
        /// </summary>
        internal class ICoordinatesRegistration : IConversionRegistration {
            public ICoordinatesRegistration() {}        }

}
