/*
 * Wraps a native object reached through a BesselJProxyHandle and exposes its parameters, parameter
 * names and sills through three small indexer objects that forward every access back to this
 * instance. ReadXml parses the whole serialized state first. It then calls CreateUnmanagedObject
 * with the number of sills found, and only afterwards applies the flags, angle, anisotropy, sills
 * and parameters. The two property-change events keep managed handlers in lazily created
 * WeakMulticastDelegate lists and call into Module1 with the proxy pointer when a list's Boolean
 * value changes. Disposing with disposing true clears the proxy handle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml;

using Jaltevio.Interop;
using Jaltevio.Interop.Template;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Generic;
using Jaltevio.System.Serialization.Xml;
using BrowsableAttribute = System.ComponentModel.BrowsableAttribute;
using ReadOnlyAttribute = System.ComponentModel.ReadOnlyAttribute;

namespace Jaltevio.Images.Filtering.Kriging
{
  public unsafe abstract partial class BesselJFunctionBase : IProxyContainer, IFunction, ICollectionItem,
    IPropertyChangeEvents, ISerializable, IDisposable
  {
    /// <summary>
    /// Created on the first read of ProxyHandle; GetProxy reads this field directly rather than
    /// through ProxyHandle.
    /// </summary>
    internal BesselJProxyHandle m_proxy;
    /// <summary>
    /// Built once in the constructor; ParameterName, Parameter and Sill return these same instances
    /// on every read.
    /// </summary>
    internal ParameterNameIndexer m_parameterNameIndexer;
    internal ParameterIndexer m_parameterIndexer;
    internal SillIndexer m_sillIndexer;

    /// <summary>
    /// Stays null until an add, remove or raise first reaches it through GetPropertyChanging or
    /// GetPropertyChanged.
    /// </summary>
    private WeakMulticastDelegate m_PropertyChanging;
    private WeakMulticastDelegate m_PropertyChanged;

    /// <summary>Gets the name of the variogram function.</summary>
    public virtual LIString Name { get; }
    /// <summary>The amount of parameters in the variogram.</summary>
    public virtual Int32 ParameterCount { get; }
    /// <summary>Gets the name of the parameter found at the specified index.</summary>
    public virtual IReadOnlyIndexer<LIString, Int32> ParameterName { get { return m_parameterNameIndexer; } }
    /// <summary>Provides indexed access to variogram parameters.</summary>
    public virtual IIndexer<Double, Int32> Parameter { get { return m_parameterIndexer; } }
    /// <summary>Provides indexed access to sills.</summary>
    public virtual IIndexer<Double, Int32> Sill { get { return m_sillIndexer; } }
    /// <summary>Gets a value indicating whether the variogram describes directed filter
    /// characteristics.</summary>
    public virtual Boolean IsAnisotropic { get; set; }
    /// <summary>Gets the angle of the employed directed variogram.</summary>
    public virtual Double Angle { get; set; }
    /// <summary>Gets the anisotropy of the directed variogram.</summary>
    public virtual Double Anisotropy { get; set; }
    /// <summary>Gets a value indicating whether filtering is enable on the referenced
    /// variogram.</summary>
    public virtual Boolean Filter { get; set; }
    public virtual Object Collection { get; set; }

    /// <summary>
    /// Expects six simple text elements in fixed order (filter, parameter 1, parameter 2,
    /// isAnisotropic, angle, anisotropy), followed by a Sill element whose attributes carry the
    /// sills; numbers use the invariant culture, so 0.5 needs a dot in any locale.
    /// </summary>
    public virtual void ReadXml(XmlReader r)
    {
      Boolean filter = Boolean.Parse(r.ReadElementString());
      Double parameter1 = Double.Parse(r.ReadElementString(), CultureInfo.InvariantCulture);
      Double parameter2 = Double.Parse(r.ReadElementString(), CultureInfo.InvariantCulture);
      Boolean isAnisotropic = Boolean.Parse(r.ReadElementString());
      Double angle = Double.Parse(r.ReadElementString(), CultureInfo.InvariantCulture);
      Double anisotropy = Double.Parse(r.ReadElementString(), CultureInfo.InvariantCulture);
      List<Double> list = new List<Double>();
      // Places the reader on the Sill element so GetAttribute reads its attributes. Collection
      // stops at the first missing index: Value_0 and Value_1 give two sills, while Value_0 with
      // Value_2 gives only one.
      r.MoveToContent();
      for (Int64 i = 0; r.GetAttribute(String.Format("Value_{0}", i)) != null; ++i)
        list.Add(Double.Parse(r.GetAttribute(String.Format("Value_{0}", i)), CultureInfo.InvariantCulture));

      // Consumes the Sill start tag and throws if the current element has another name.
      r.ReadStartElement("Sill");

      // Every value is parsed before this call, so a malformed document throws before anything is
      // created. Two Value attributes lead to CreateUnmanagedObject(2), then SetSill(0, …) and
      // SetSill(1, …).
      CreateUnmanagedObject(list.Count);
      IsAnisotropic = isAnisotropic;
      Angle = angle;
      Anisotropy = anisotropy;
      Filter = filter;

      for (int i = 0; i < list.Count; ++i) SetSill(i, list[ i]);
      // Parameter 0 is never set from XML. With ParameterCount 2, parameter 1 is applied and
      // parameter 2 is dropped.
      if (ParameterCount > 1) SetParameter(1, parameter1);
      if (ParameterCount > 2) SetParameter(2, parameter2);
    }

    private WeakMulticastDelegate GetPropertyChanging()
    {
      if (m_PropertyChanging == null)
        m_PropertyChanging = new WeakMulticastDelegate();
      return m_PropertyChanging;
    }
    public virtual event PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        // The list's Boolean value is taken before Add; Module1.oar is called with the proxy
        // pointer only when that value was false.
        Boolean hadHandlers = GetPropertyChanging();
        GetPropertyChanging().Add(value);
        if (!hadHandlers) Module1.oar(GetProxy());
        // Keeps this instance reachable until the native call above has returned.
        GC.KeepAlive(this);
      }
      remove
      {
        // Module1.oaq is called only when the list's Boolean value was true before Remove and is
        // false after it.
        Boolean hadHandlers = GetPropertyChanging();
        GetPropertyChanging().Remove(value);
        if (hadHandlers && !GetPropertyChanging()) Module1.oaq(GetProxy());
        GC.KeepAlive(this);
      }
    }
    /// <summary>
    /// Passes sender and e to the weak list's Invoke as a two-element argument array, creating the
    /// list first if it does not exist yet.
    /// </summary>
    [SpecialName]
    public virtual void raise_PropertyChanging(Object sender, IPropertyChangingEventArgs e)
    { GetPropertyChanging().Invoke(new Object[2] { sender, e }); GC.KeepAlive(this); }

    private WeakMulticastDelegate GetPropertyChanged()
    {
      if (m_PropertyChanged == null)
        m_PropertyChanged = new WeakMulticastDelegate();
      return m_PropertyChanged;
    }
    public virtual event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        // Same gating as PropertyChanging, using Module1.oap on the false-before-Add case.
        Boolean hadHandlers = GetPropertyChanged();
        GetPropertyChanged().Add(value);
        if (!hadHandlers) Module1.oap(GetProxy());
        GC.KeepAlive(this);
      }
      remove
      {
        Boolean hadHandlers = GetPropertyChanged();
        GetPropertyChanged().Remove(value);
        // Module1.oao is called only on the true-before, false-after Remove case.
        if (hadHandlers && !GetPropertyChanged()) Module1.oao(GetProxy());
        GC.KeepAlive(this);
      }
    }
    [SpecialName]
    public virtual void raise_PropertyChanged(Object sender, IPropertyChangedEventArgs e)
    { GetPropertyChanged().Invoke(new Object[2] { sender, e }); GC.KeepAlive(this); }

    /// <summary>
    /// Casts the handle's stored value to a BesselJProxy pointer.
    /// </summary>
    internal BesselJProxy* GetProxy()
    { BesselJProxy* p = m_proxy.Proxy(); GC.KeepAlive(this); return p; }

    /// <summary>
    /// Hidden from designers and the debugger; the first read creates an empty BesselJProxyHandle
    /// and stores it in m_proxy.
    /// </summary>
    [ReadOnly(true),Browsable(false),DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public virtual SafeProxyHandle ProxyHandle { get { if (m_proxy == null) m_proxy = new
      BesselJProxyHandle(); return m_proxy; } }

    /// <summary>
    /// Each indexer keeps a back-reference to this instance, so its reads and writes reach this
    /// owner's GetParameterName, GetParameter, SetParameter, GetSill and SetSill.
    /// </summary>
    public BesselJFunctionBase()
    {
      m_parameterNameIndexer = new ParameterNameIndexer(this);
      m_parameterIndexer = new ParameterIndexer(this);
      m_sillIndexer = new SillIndexer(this);
    }
    /// <summary>
    /// Goes through ProxyHandle, so a handle is created if none existed before its Handle is set to
    /// null.
    /// </summary>
    private unsafe void ResetProxyHandle() { ProxyHandle.Handle = null; GC.KeepAlive(this); }

    /// <summary>
    /// ReadXml calls this with the sill count before any setter runs; here it does nothing.
    /// </summary>
    internal virtual void CreateUnmanagedObject(Int32 variogramCount)
    {
    }

    protected Int32 FunctionType { get; }

    /// <summary>
    /// Only the disposing path clears the handle; false does nothing here.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
    {
      if (disposing)
        ResetProxyHandle();
    }
    public void Dispose()
    {
      // SuppressFinalize follows the full dispose so no finalizer runs for this instance
      // afterwards.
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }

    public class ParameterNameIndexer : IReadOnlyIndexer<LIString, Int32>
    {
      private BesselJFunctionBase m_owner;
      public ParameterNameIndexer(BesselJFunctionBase owner)
      { m_owner = owner; }
      /// <summary>
      /// Read-only; the index goes straight to the owner's GetParameterName with no range check
      /// here.
      /// </summary>
      public virtual LIString this[Int32 axis]
      { get { LIString r = m_owner.GetParameterName(axis); GC.KeepAlive(this); return r; } }
    }

    public class ParameterIndexer : IIndexer<Double, Int32>
    {
      private BesselJFunctionBase m_owner;
      public ParameterIndexer(BesselJFunctionBase owner)
      { m_owner = owner; }
      /// <summary>
      /// Get and set pass the index and value unchanged to the owner's GetParameter and
      /// SetParameter.
      /// </summary>
      public virtual Double this[Int32 axis]
      {
        get { Double r = m_owner.GetParameter(axis); GC.KeepAlive(this); return r; }
        set { m_owner.SetParameter(axis, value); }
      }
    }

    public class SillIndexer : IIndexer<Double, Int32>
    {
      private BesselJFunctionBase m_owner;
      public SillIndexer(BesselJFunctionBase owner)
      { m_owner = owner; }
      /// <summary>
      /// Get and set pass the index and value unchanged to the owner's GetSill and SetSill.
      /// </summary>
      public virtual Double this[Int32 axis]
      {
        get { Double r = m_owner.GetSill(axis); GC.KeepAlive(this); return r; }
        set { m_owner.SetSill(axis, value); }
      }
    }
  }
}
