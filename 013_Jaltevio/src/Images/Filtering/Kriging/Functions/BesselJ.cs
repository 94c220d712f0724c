/*
 * Concrete BesselJ type built from a native block pointer or from XML; it disposes its proxy
 * before the base clears the handle.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Xml;

using T = Jaltevio.System.Template;

namespace Jaltevio.Images.Filtering.Kriging.Functions
{
  public unsafe partial class BesselJ : BesselJFunctionBase
  {
    internal BesselJ(T.CppBlockS* unmanagedObject) : base(unmanagedObject) { }
    /// <summary>
    /// If ReadXml throws, the partly built object is disposed and the exception propagates
    /// unchanged.
    /// </summary>
    public BesselJ(XmlReader xmlReader)
    {
      Boolean success = false;
      try { ReadXml(xmlReader); success = true; }
      finally { if (!success) base.Dispose(true); }
    }

    private void DisposeProxy()
    {
      ((IDisposable)m_proxy).Dispose();
      GC.KeepAlive(this);
    }

    /// <summary>
    /// base.Dispose(true) runs in finally even if DisposeProxy throws.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
    {
      if (disposing)
      {
        try { DisposeProxy(); }
        finally { base.Dispose(true); }
      }
      else
        base.Dispose(false);
    }
  }
}
