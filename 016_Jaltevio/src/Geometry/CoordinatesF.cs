/*
 * CoordinatesF applies the same wrapper pattern to a second native type. A
 * FloatCoordinatesProxyHandle holds a QueueMap proxy pointer, which the internal constructor
 * builds and Dispose clears. Changing and changed subscribers live in weak multicast delegates
 * that are created lazily. The float attach and detach functions of Module1 run only when a list's
 * bool value moves between false and true. XML goes through the shared helper via ICoordinatesF,
 * and the parameterless ToString forwards to the formattable overload.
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

        public partial class CoordinatesF:
            IProxyContainer, ICoordinatesF, IPropertyChangeEvents, ICloneable, Jaltevio.System.Serialization.Xml.ISerializable, IFormattable, IDisposable {
    #region (object) Xml Serialization
    /// <summary>
    /// Writes under the element name "Coordinates", the same name Coordinates uses, with a null
    /// format provider.
    /// </summary>
    public virtual void WriteXml(XmlWriter w) { Jaltevio.System.Serialization.Xml.Helper.Write( w, (ICoordinatesF)this, "Coordinates", (IFormatProvider)(null) ); }
    /// <summary>
    /// A local typed as ICoordinatesF starts as this object and is passed by ref to the helper.
    /// KeepAlive keeps the wrapper reachable until the read ends.
    /// </summary>
    public virtual void ReadXml(XmlReader r) { ICoordinatesF coordinates = this; Jaltevio.System.Serialization.Xml.Helper.Read( r, ref coordinates, "Coordinates", (IFormatProvider)(null) ); GC.KeepAlive( this ); }
    #endregion
    #region (object) ISerializable
    /// <summary>
    /// Lazy creation means the accessors and raise methods never see a null list.
    /// </summary>
    private WeakMulticastDelegate GetPropertyChanging()
      { if(( m_PropertyChanging ) == ( null )) { m_PropertyChanging = new WeakMulticastDelegate(); } return( m_PropertyChanging ); }
    public virtual event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
      { add { unsafe { bool hadHandlers=( GetPropertyChanging() );
    GetPropertyChanging().Add( value );
    if(( hadHandlers ) == ( false )) {
      // The pointer comes from the typed handle. It is null if construction got no memory, or
      // after Dispose.
      QueueMap* proxy = m_proxy.Proxy();
      GC.KeepAlive( this );
      Module1.AttachFloatPropertyChanging( proxy );
    }
    GC.KeepAlive( this ); } }
      remove { unsafe { bool hadHandlers=( GetPropertyChanging() );
    GetPropertyChanging().Remove( value );
    // Detach requires both conditions: the list was true before the removal and false after it. A
    // removal that leaves other handlers, or one made on an empty list, does not touch native
    // code.
    if(( (hadHandlers) == ( true ) ) && ( ((bool)GetPropertyChanging()) == ( false ) ))
     {
      QueueMap* proxy = m_proxy.Proxy();
      GC.KeepAlive( this );
      Module1.DetachFloatPropertyChanging( proxy );
     }
    GC.KeepAlive( this ); } }
    }
    [SpecialName]
    public virtual void raise_PropertyChanging( object sender, IPropertyChangingEventArgs e )
    {
      // Invoke takes its arguments as one object array, so sender and event args are packed here.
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
      QueueMap* proxy = m_proxy.Proxy();
      GC.KeepAlive( this );
      Module1.AttachFloatPropertyChanged( proxy );
    }
    GC.KeepAlive( this ); } }
      remove { unsafe { bool hadHandlers=( GetPropertyChanged() );
    GetPropertyChanged().Remove( value );
    // Only the last removal that turns the list false calls DetachFloatPropertyChanged.
    if(( (hadHandlers) == ( true ) ) && ( ((bool)GetPropertyChanged()) == ( false ) ))
     {
      QueueMap* proxy = m_proxy.Proxy();
      GC.KeepAlive( this );
      Module1.DetachFloatPropertyChanged( proxy );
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
    /// Reads the QueueMap pointer from the handle, with KeepAlive placed after the read.
    /// </summary>
    internal unsafe QueueMap* GetProxy() { var r=( m_proxy.Proxy() ); GC.KeepAlive( this ); return r; }
    [DebuggerBrowsable(DebuggerBrowsableState.Never), ReadOnly(true), Browsable(false)]
    public virtual SafeProxyHandle ProxyHandle {
      get {
        // A null field is replaced with a new handle, so the constructor and ReleaseProxy can
        // always set Handle.
        if(( m_proxy ) == ( null )) { m_proxy = new FloatCoordinatesProxyHandle(); }
        return( m_proxy );
    }
    }
    
    #endregion

    #endregion
    #region (object) overloads
    /// <summary>
    /// Passes a null format and a null provider to the IFormattable overload.
    /// </summary>
    public override string ToString() { return( ToString((string)(null), (IFormatProvider)(null)) ); }
    #endregion
    #region (object) object
    private FloatCoordinatesProxyHandle m_proxy = new FloatCoordinatesProxyHandle();
    private WeakMulticastDelegate m_PropertyChanging;
    private WeakMulticastDelegate m_PropertyChanged;
    	internal unsafe CoordinatesF(NativeHandle40* unmanagedObject)
    	{
    	    // Allocates 160 bytes for the proxy. A null result leaves proxy null, and no creation
    	    // call is made.
    	    QueueMap* memory = (QueueMap*)Module1.@new(160ul);
    	    bool constructed = false;
    	    QueueMap* proxy;
    	    // If CreateFloatCoordinatesProxy throws, constructed stays false and the finally block
    	    // returns the 160 bytes before the exception leaves the constructor.
    	    try {
    	        proxy = ( memory != null ) ? Module1.CreateFloatCoordinatesProxy( memory, this, unmanagedObject, true, 1 ) : null;
    	        constructed = true;
    	    } finally { if(!constructed) { Module1.delete( (void*)memory, 160ul ); } }
    	    // The pointer is stored only after creation has succeeded.
    	    ProxyHandle.Handle = (Jaltevio_.Interop.IProxy*)proxy;
    	    GC.KeepAlive( this );
    	}
    /// <summary>
    /// With disposing false, nothing is released here.
    /// </summary>
    protected virtual unsafe void Dispose( [MarshalAs(UnmanagedType.U1)]Boolean disposing ) { if(disposing) {
        ReleaseProxy();
        GC.KeepAlive( this );
    } }
    private unsafe void ReleaseProxy()
    {
       // Clearing Handle drops the wrapper's reference to the proxy. GetProxy and the event
       // accessors then read null.
       ProxyHandle.Handle = null;
       GC.KeepAlive( this );
    }
    /// <summary>
    /// Calls Dispose(true) first, then SuppressFinalize, which keeps the usual dispose order.
    /// </summary>
    public void Dispose() { Dispose( true );
        GC.SuppressFinalize( this );
        GC.KeepAlive( this );
    }
    #endregion
    }
    
}

namespace Jaltevio.Interop.Template {

        /// <summary>
        /// Proxy casts the base handle to the QueueMap pointer used by every native call in
        /// CoordinatesF.
        /// </summary>
        internal class FloatCoordinatesProxyHandle : SafeProxyHandle
        {
            internal unsafe global::Jaltevio.Interop.Template.QueueMap* Proxy() { return (global::Jaltevio.Interop.Template.QueueMap*)Handle; }
            public FloatCoordinatesProxyHandle() : base() {}
        }
    
}

namespace Jaltevio.Geometry {
        /// <summary>
        /// Declares only a parameterless constructor; it adds nothing to the
        /// IConversionRegistration interface.
        /// </summary>
        internal class ICoordinatesFRegistration : IConversionRegistration {
            public ICoordinatesFRegistration() {}        }

}
