#pragma warning disable 1634, 1691, 0067
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Jaltevio.Interop;

namespace Jaltevio.NeuralNetworks
{

/// <summary> A neural network backed by a native object. </summary>
public partial class NeuralNetwork : IProxyContainer, INeuralNetwork, Jaltevio.System.Serialization.Binary.ISerializable, IDisposable
{
  #pragma warning disable 1591

  /// <summary> The shared default values. </summary>
  private static  DefaultValuesClass m_defaultValues  = new DefaultValuesClass();

  /// <summary> A read only neuron layer indexer. </summary>
  public partial class ReadOnlyNeuronLayerIndexer: IReadOnlyNeuronLayerIndexer
  {
    /// <summary> The owner. </summary>
    private   NeuralNetwork     m_owner     ;

    /// <summary> Initializes a new instance of the ReadOnlyNeuronLayerIndexer class.
    /// </summary>
    /// <param name="owner">  The owner. </param>
    public   ReadOnlyNeuronLayerIndexer ( NeuralNetwork owner )
    {
      m_owner     = owner;
    }
  }

  /// <summary> A default values class. </summary>
  public class DefaultValuesClass
  {
    /// <summary> Gets or sets the neuron count. </summary>
    /// <value> The neuron count. </value>
    public    int               NeuronCount
                  {
                    get
                    {
                      // The native getter takes no instance, so the value is shared by every
                      // DefaultValuesClass, not held per object.
                      int   Jaltevio_NeuralNetworks_NeuralNetwork_DefaultValues_NeuronCount_get_result = global::Module1.agdi();
                      // Keeps this object reachable until the native call has returned.
                      GC.KeepAlive( this );
                      return Jaltevio_NeuralNetworks_NeuralNetwork_DefaultValues_NeuronCount_get_result;
                    }
                    set
                    {
                      // Writes process-wide native state; every network reads the same default.
                      global::Module1.agdh ( value );
                    }
                  }

    /// <summary> Gets or sets a value indicating whether the bias enabled.</summary>
    /// <value> true if bias enabled, false if not. </value>
    public    bool              BiasEnabled
                  {
                    // The bool is marshalled as a single byte to match the native side.
                    [param: MarshalAs(UnmanagedType.U1)]
                    set
                    {
                      // Writes the shared native bias flag; this holds for all instances, not just
                      // this one.
                      global::Module1.agdf ( value );
                    }
                    [return: MarshalAs(UnmanagedType.U1)]
                    get
                    {
                      bool  Jaltevio_NeuralNetworks_NeuralNetwork_DefaultValues_BiasEnabled_get_result = global::Module1.agdg();
                      GC.KeepAlive( this );
                      return Jaltevio_NeuralNetworks_NeuralNetwork_DefaultValues_BiasEnabled_get_result;
                    }
                  }

    /// <summary> Gets or sets the bias value. </summary>
    /// <value> The bias value. </value>
    public    double            BiasValue
                  {
                    set
                    {
                      // Writes the shared native bias value, visible to every instance.
                      global::Module1.agdd ( value );
                    }
                    get
                    {
                      double    Jaltevio_NeuralNetworks_NeuralNetwork_DefaultValues_BiasValue_get_result = global::Module1.agde();
                      GC.KeepAlive( this );
                      return Jaltevio_NeuralNetworks_NeuralNetwork_DefaultValues_BiasValue_get_result;
                    }
                  }
  }

  #pragma warning restore 1591

  /// <summary> Gets the default values. </summary>
  /// <value> The default values. </value>
  public  static  DefaultValuesClass
                              DefaultValues
                  {
                    get
                    {
                      // A single static instance; since the values live natively, extra instances
                      // would see the same data anyway.
                      return m_defaultValues;
                    }
                  }

  /// <summary> Gets the read only neuron layer indexer. </summary>
  /// <value> The layer. </value>
  public      virtual   IReadOnlyNeuronLayerIndexer
                              Layer
                  {
                    get
                    {
                      return m_readOnlyNeuronLayerIndexer;
                    }
                  }

  /// <summary> The handle to the native object. </summary>
  internal  Jaltevio.Interop.Template.NeuralNetworkHandle
                              m_proxy;

  /// <summary> The read only neuron layer indexer. </summary>
  private   IReadOnlyNeuronLayerIndexer
                              m_readOnlyNeuronLayerIndexer;

  /// <summary> Gets the native object. </summary>
  /// <returns> A pointer to the native object. </returns>

  internal  unsafe    Jaltevio.Interop.Template.NativeBufferK*    GetProxy
                              (
                              )
  {
    Jaltevio.Interop.Template.NativeBufferK*    Jaltevio_NeuralNetworks_NeuralNetwork_GetProxy_result;
    try
    {
      // The pointer is read from the handle, and the KeepAlive that follows stops this object
      // being collected before the read completes.
      Jaltevio_NeuralNetworks_NeuralNetwork_GetProxy_result = m_proxy.Proxy();
      GC.KeepAlive( this );
      return Jaltevio_NeuralNetworks_NeuralNetwork_GetProxy_result;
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
                        { m_proxy = new Jaltevio.Interop.Template.NeuralNetworkHandle(); }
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
