/*
 * Defines SinusCardinal, a variogram function built on KrigingVariogramBase. One constructor hands
 * a native pointer to the base, and the other loads the object from XML through ReadXml. If that
 * read throws, the base cleanup runs before the exception leaves. Disposing releases the proxy
 * handle first and then runs the base cleanup even if the release throws, while the non-disposing
 * path runs only the base cleanup.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Jaltevio_.System.Template;
using Jaltevio.Images.Filtering.Kriging;
using Jaltevio.Images.Filtering.Kriging.Functions;


namespace Jaltevio.Images.Filtering.Kriging.Functions
{
  public partial class SinusCardinal : Jaltevio.Images.Filtering.Kriging.KrigingVariogramBase
  {
    internal unsafe SinusCardinal(Jaltevio.System.Template.CppBlockS* unmanagedObject) : base(unmanagedObject)
    {
    }
    
    public SinusCardinal(global::System.Xml.XmlReader xmlReader) : base()
    {
      bool loaded = false;
      try
      {
        this.ReadXml(xmlReader);
        loaded = true;
      }
      finally
      {
        if (!loaded)
        {
          base.Dispose(true);
        }
      }
    }
    
    private void DisposeProxy()
    {
      ((global::System.IDisposable)this.m_proxy).Dispose();
      // Keeps this object reachable until the handle's Dispose has returned.
      global::System.GC.KeepAlive(this);
    }
    
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.DisposeProxy();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
    
    
  }
  
  internal class SinusCardinal_IFunctionRegistration : Jaltevio.Interop.IConversionRegistration
  {
  }
  
}
