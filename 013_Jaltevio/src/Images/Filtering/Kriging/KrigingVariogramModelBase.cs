/*
 * Represents a variogram model whose state is reached through a Spherical proxy handle. Settings
 * appear as properties, and parameters, parameter names and sills appear through indexer objects
 * that call back into the owner. Loading from XML parses all values, creates the native object
 * sized by the sill count, and then applies flags, angle, anisotropy, sills and parameters in that
 * order. PropertyChanging and PropertyChanged hook native notification when the first handler
 * arrives and unhook it when the last leaves. Disposing with true nulls the proxy handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Jaltevio;
using Jaltevio.Images.Filtering.Kriging;
using Jaltevio.Images.Filtering.Kriging.Functions;


namespace Jaltevio.Images.Filtering.Kriging
{
  public abstract partial class KrigingVariogramModelBase : Jaltevio.Interop.IProxyContainer, Jaltevio.Images.Filtering.Kriging.IFunction, Jaltevio.System.Collections.ICollectionItem, Jaltevio.System.IPropertyChangeEvents, Jaltevio.System.Serialization.Xml.ISerializable, global::System.IDisposable
  {
    /// <summary>
    /// Null until ProxyHandle makes an empty handle; GetProxy casts its value, and disposal clears
    /// it.
    /// </summary>
    internal Jaltevio.Interop.Template.SphericalProxyHandle m_proxy;
    
    /// <summary>
    /// Built once by the constructor with this object as owner; the ParameterName, Parameter and
    /// Sill getters hand out these same objects.
    /// </summary>
    internal Jaltevio.Images.Filtering.Kriging.KrigingVariogramModelBase.ParameterNameIndexer m_parameterNameIndexer;
    
    internal Jaltevio.Images.Filtering.Kriging.KrigingVariogramModelBase.ParameterIndexer m_parameterIndexer;
    
    internal Jaltevio.Images.Filtering.Kriging.KrigingVariogramModelBase.SillIndexer m_sillIndexer;
    
    private Jaltevio.System.WeakMulticastDelegate m_PropertyChanging;
    
    private Jaltevio.System.WeakMulticastDelegate m_PropertyChanged;
    
    public virtual Jaltevio.System.LIString Name
    {
      get;
    }
    
    public virtual int ParameterCount
    {
      get;
    }
    
    public virtual Jaltevio.System.Generic.IReadOnlyIndexer<Jaltevio.System.LIString, int> ParameterName
    {
      get
      {
        return this.m_parameterNameIndexer;
      }
    }
    
    public virtual Jaltevio.System.Generic.IIndexer<double, int> Parameter
    {
      get
      {
        return this.m_parameterIndexer;
      }
    }
    
    public virtual Jaltevio.System.Generic.IIndexer<double, int> Sill
    {
      get
      {
        return this.m_sillIndexer;
      }
    }
    
    public virtual bool IsAnisotropic
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
    
    public virtual double Angle
    {
      get;
      set;
    }
    
    public virtual double Anisotropy
    {
      get;
      set;
    }
    
    public virtual bool Filter
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get;
      [param: MarshalAs(UnmanagedType.U1)]
      set;
    }
    
    public virtual object Collection
    {
      get;
      set;
    }
    
    /// <summary>
    /// Reads, in order, the filter flag, two parameter values, the anisotropy flag, the angle and
    /// the anisotropy as element text, and then a Sill element carrying Value_0, Value_1 and so on.
    /// </summary>
    public virtual void ReadXml(global::System.Xml.XmlReader r)
    {
      // No value is applied until all of them have parsed, so bad text throws FormatException with
      // nothing created or changed.
      bool filter = global::System.Boolean.Parse(r.ReadElementString());
      // Parsing with invariant culture keeps results independent of the current locale.
      double firstParameter = global::System.Double.Parse(r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture);
      double secondParameter = global::System.Double.Parse(r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture);
      bool isAnisotropic = global::System.Boolean.Parse(r.ReadElementString());
      double angle = global::System.Double.Parse(r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture);
      double anisotropy = global::System.Double.Parse(r.ReadElementString(), global::System.Globalization.CultureInfo.InvariantCulture);
      global::System.Collections.Generic.List<double> sills = new global::System.Collections.Generic.List<double>();
      // Positions the reader on the Sill element so its attributes can be read.
      r.MoveToContent();
      // Collects attributes until the first absent index. For example, Value_0="3" Value_1="4.5"
      // yields [3, 4.5], and a Sill element without Value_0 yields an empty list.
      for (long valueIndex = 0L; ; valueIndex++)
      {
        global::System.String valueText = r.GetAttribute(global::System.String.Format("Value_{0}", valueIndex));
        if (valueText == null)
        {
          break;
        }
        sills.Add(global::System.Double.Parse(valueText, global::System.Globalization.CultureInfo.InvariantCulture));
      }
      // Reads past the Sill start tag and throws XmlException if the element is named otherwise.
      r.ReadStartElement("Sill");
      // Must come before the setters below; the argument is the number of sills read, possibly
      // zero.
      CreateUnmanagedObject(sills.Count);
      IsAnisotropic = isAnisotropic;
      Angle = angle;
      Anisotropy = anisotropy;
      Filter = filter;
      for (int sillIndex = 0; sillIndex < sills.Count; sillIndex++)
      {
        SetSill(sillIndex, sills[sillIndex]);
      }
      // The first parsed value targets index 1 and the second targets index 2, each written only
      // when ParameterCount exceeds that index, and index 0 is left as it was. With ParameterCount
      // 3, both values are written.
      if (ParameterCount > 1)
      {
        SetParameter(1, firstParameter);
      }
      if (ParameterCount > 2)
      {
        SetParameter(2, secondParameter);
      }
    }
    
    /// <summary>
    /// Lazily creates the list so every caller gets a non-null instance.
    /// </summary>
    private Jaltevio.System.WeakMulticastDelegate GetPropertyChanging()
    {
      if ((object)this.m_PropertyChanging == null)
      {
        this.m_PropertyChanging = new global::Jaltevio.System.WeakMulticastDelegate();
      }
      return this.m_PropertyChanging;
    }
    
    public virtual unsafe event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
    {
      add
      {
        // Converted to bool before adding to tell whether a handler was already present, so the
        // native attach happens once for the first subscriber.
        bool hadHandlers = (bool)this.GetPropertyChanging();
        this.GetPropertyChanging().Add((global::System.Delegate)value);
        if (!hadHandlers)
        {
          global::NativeModule.AttachSphericalPropertyChanging(this.GetProxy());
        }
        // Ensures this object is not collected before the native attach finishes.
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool)this.GetPropertyChanging();
        this.GetPropertyChanging().Remove((global::System.Delegate)value);
        // Triggers a native detach only when this removal leaves the list without handlers after
        // it had some.
        if (hadHandlers && !(bool)this.GetPropertyChanging())
        {
          global::NativeModule.DetachSphericalPropertyChanging(this.GetProxy());
        }
        global::System.GC.KeepAlive(this);
      }
    }
    
    [SpecialName]
    public virtual void raise_PropertyChanging(object sender, Jaltevio.System.IPropertyChangingEventArgs e)
    {
      object[] args = new object[2];
      args[0] = sender;
      args[1] = e;
      this.GetPropertyChanging().Invoke(args);
      global::System.GC.KeepAlive(this);
    }
    
    private Jaltevio.System.WeakMulticastDelegate GetPropertyChanged()
    {
      if ((object)this.m_PropertyChanged == null)
      {
        this.m_PropertyChanged = new global::Jaltevio.System.WeakMulticastDelegate();
      }
      return this.m_PropertyChanged;
    }
    
    public virtual unsafe event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        bool hadHandlers = (bool)this.GetPropertyChanged();
        this.GetPropertyChanged().Add((global::System.Delegate)value);
        if (!hadHandlers)
        {
          global::NativeModule.AttachSphericalPropertyChanged(this.GetProxy());
        }
        global::System.GC.KeepAlive(this);
      }
      remove
      {
        bool hadHandlers = (bool)this.GetPropertyChanged();
        this.GetPropertyChanged().Remove((global::System.Delegate)value);
        if (hadHandlers && !(bool)this.GetPropertyChanged())
        {
          global::NativeModule.DetachSphericalPropertyChanged(this.GetProxy());
        }
        global::System.GC.KeepAlive(this);
      }
    }
    
    [SpecialName]
    public virtual void raise_PropertyChanged(object sender, Jaltevio.System.IPropertyChangedEventArgs e)
    {
      object[] args = new object[2];
      args[0] = sender;
      args[1] = e;
      this.GetPropertyChanged().Invoke(args);
      global::System.GC.KeepAlive(this);
    }
    
    /// <summary>
    /// Casts the handle's raw value to a Spherical proxy pointer; once disposal has cleared the
    /// handle, that cleared value comes back.
    /// </summary>
    internal unsafe Jaltevio.Interop.Template.SphericalProxy* GetProxy()
    {
      Jaltevio.Interop.Template.SphericalProxy* proxy = this.m_proxy.Proxy();
      global::System.GC.KeepAlive(this);
      Jaltevio.Interop.Template.SphericalProxy* result = proxy;
      return result;
    }
    
    [global::System.ComponentModel.ReadOnly(true)]
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.ComponentModel.Browsable(false)]
    public virtual Jaltevio.Interop.SafeProxyHandle ProxyHandle
    {
      // Lazily supplies an empty handle, so callers never receive null.
      get
      {
        if ((object)this.m_proxy == null)
        {
          this.m_proxy = new global::Jaltevio.Interop.Template.SphericalProxyHandle();
        }
        return this.m_proxy;
      }
    }
    
    public KrigingVariogramModelBase() : base()
    {
      this.m_parameterNameIndexer = new global::Jaltevio.Images.Filtering.Kriging.KrigingVariogramModelBase.ParameterNameIndexer(this);
      this.m_parameterIndexer = new global::Jaltevio.Images.Filtering.Kriging.KrigingVariogramModelBase.ParameterIndexer(this);
      this.m_sillIndexer = new global::Jaltevio.Images.Filtering.Kriging.KrigingVariogramModelBase.SillIndexer(this);
    }
    
    /// <summary>
    /// Uses ProxyHandle, which first creates a handle if none exists, then nulls its value.
    /// </summary>
    private unsafe void ClearProxyHandle()
    {
      this.ProxyHandle.Handle = null;
      global::System.GC.KeepAlive(this);
    }
    
    /// <summary>
    /// ReadXml calls this with the sill count before setting values; at this level it does nothing.
    /// </summary>
    internal virtual void CreateUnmanagedObject(int variogramCount)
    {
    }
    
    protected int FunctionType
    {
      get;
    }
    
    /// <summary>
    /// Only disposing true clears the handle; false leaves it untouched here.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        this.ClearProxyHandle();
      }
    }
    
    public void Dispose()
    {
      this.Dispose(true);
      global::System.GC.SuppressFinalize(this);
      global::System.GC.KeepAlive(this);
    }
    
    /// <summary>
    /// Read-only accessor that resolves an index through the owner's GetParameterName.
    /// </summary>
    public class ParameterNameIndexer : Jaltevio.System.Generic.IReadOnlyIndexer<Jaltevio.System.LIString, int>
    {
      private KrigingVariogramModelBase m_owner;
      
      public ParameterNameIndexer(Jaltevio.Images.Filtering.Kriging.KrigingVariogramModelBase owner) : base()
      {
        this.m_owner = owner;
      }
      
      public virtual Jaltevio.System.LIString this[int axis]
      {
        get
        {
          global::Jaltevio.System.LIString name = this.m_owner.GetParameterName(axis);
          global::System.GC.KeepAlive(this);
          return name;
        }
      }
    }
    
    /// <summary>
    /// Forwards indexed parameter reads and writes to the owner's GetParameter and SetParameter.
    /// </summary>
    public class ParameterIndexer : Jaltevio.System.Generic.IIndexer<double, int>
    {
      private KrigingVariogramModelBase m_owner;
      
      public ParameterIndexer(Jaltevio.Images.Filtering.Kriging.KrigingVariogramModelBase owner) : base()
      {
        this.m_owner = owner;
      }
      
      public virtual double this[int axis]
      {
        get
        {
          double parameter = this.m_owner.GetParameter(axis);
          global::System.GC.KeepAlive(this);
          return parameter;
        }
        set
        {
          this.m_owner.SetParameter(axis, value);
        }
      }
    }
    
    /// <summary>
    /// Forwards indexed sill reads and writes to the owner's GetSill and SetSill, with indices
    /// matching the Value_N order read by ReadXml.
    /// </summary>
    public class SillIndexer : Jaltevio.System.Generic.IIndexer<double, int>
    {
      private KrigingVariogramModelBase m_owner;
      
      public SillIndexer(Jaltevio.Images.Filtering.Kriging.KrigingVariogramModelBase owner) : base()
      {
        this.m_owner = owner;
      }
      
      public virtual double this[int axis]
      {
        get
        {
          double sill = this.m_owner.GetSill(axis);
          global::System.GC.KeepAlive(this);
          return sill;
        }
        set
        {
          this.m_owner.SetSill(axis, value);
        }
      }
    }
    
  }
  
}
