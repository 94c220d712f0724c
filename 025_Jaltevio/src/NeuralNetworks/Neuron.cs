#pragma warning disable 1634, 1691, 0067
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio.Interop;

namespace Jaltevio.NeuralNetworks
{

/// <summary> A neuron backed by a native object. </summary>
public partial class Neuron : IProxyContainer, INeuron, Jaltevio.System.Serialization.Binary.ISerializable, Jaltevio.System.Collections.ICollectionItem, IDisposable
{
  #pragma warning disable 1591

  /// <summary> A weight indexer. </summary>
  public partial class WeightIndexer: IWeightIndexer
  {
    /// <summary> The owner. </summary>
    private     Neuron          m_owner     ;

    /// <summary> Initializes a new instance of the WeightIndexer class. </summary>
    /// <param name="owner">  The owner. </param>
    public   WeightIndexer  ( Neuron owner )
    {
      m_owner     = owner;
    }
  }

  #pragma warning restore 1591

  /// <summary> Gets the weight. </summary>
  /// <value> The weight. </value>
  public      virtual     IWeightIndexer
                              Weight
                  {
                    get
                    {
                      return m_weightIndexer;
                    }
                  }

  /// <summary> The handle to the native object. </summary>
  internal    Jaltevio.Interop.Template.NeuronHandle
                              m_proxy;

  /// <summary> The weight indexer. </summary>
  private     IWeightIndexer
                              m_weightIndexer;

  /// <summary> Gets the native object. </summary>
  /// <returns> A pointer to the native object. </returns>

  internal  unsafe    Jaltevio.Interop.Template.NativeBufferL*    GetProxy
                              (
                              )
  {
    Jaltevio.Interop.Template.NativeBufferL*    Jaltevio_NeuralNetworks_Neuron_GetProxy_result;
    try
    {
      // The pointer is read from the handle, and the KeepAlive that follows stops this neuron
      // being collected before the read completes.
      Jaltevio_NeuralNetworks_Neuron_GetProxy_result = m_proxy.Proxy();
      GC.KeepAlive( this );
      return Jaltevio_NeuralNetworks_Neuron_GetProxy_result;
    }
    finally {}
  }

  /// <summary> Gets the handle to the native object of this instance.</summary>
  /// <value> A SafeProxyHandle. </value>

  [ReadOnly(true)]
  [Browsable(false)]
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public   virtual  SafeProxyHandle
                              ProxyHandle
                  {
                    get
                    {
                      // The handle is created on first access, so ProxyHandle never returns null.
                      if ( m_proxy == null )
                        { m_proxy = new Jaltevio.Interop.Template.NeuronHandle(); }
                      return m_proxy;
                    }
                  }
  /// <summary> Releases the handle to the native object. </summary>

  private   void        ReleaseProxy
                              (
                              )
  {
    try
    {
      ( (IDisposable) m_proxy ).Dispose();
      GC.KeepAlive( this );
    }
    finally {}
  }

  /// <summary> Disposes of any resources. </summary>
  /// <param name="disposing">  true to release both managed and unmanaged resources; false to release
  ///                     only unmanaged resources. </param>

  protected virtual   void        Dispose
                              (
                              [MarshalAs(UnmanagedType.U1)]    bool    disposing
                              )
  {
    try
    {
      // The handle is released only on explicit disposal; a false argument leaves it untouched.
      if ( disposing && m_proxy != null )
      {
        ( (IDisposable) m_proxy ).Dispose();
        GC.KeepAlive( this );
      }
    }
    finally {}
  }

  /// <summary> Releases the unmanaged resources used and optionally releases the managed resources.
  /// </summary>
  public          void        Dispose
                              (
                              )
  {
    try
    {
      Dispose      ( true );
      // Finalization is suppressed only after disposal has finished.
      GC.SuppressFinalize( this );
      GC.KeepAlive( this );
    }
    finally {}
  }
}

}
